/*
 * Numeric limits and defaults held as members of a Protobuf enum. A value is read by casting, e.g.
 * (int)Constants.MaxIpcMessageSize gives 16384.
 */
using Google.Protobuf;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

#region Enums
public enum Constants {
  [pbr::OriginalName("Dummy")] Dummy = 0,
  [pbr::OriginalName("MaxUserAccountNameLength")] MaxUserAccountNameLength = 113,
  /// <summary>
  /// Has the same value, 113, as the member above. PreferredAlias = false marks this name as an
  /// alias, so Protobuf reflection prefers MaxUserAccountNameLength for that number.
  /// </summary>
  [pbr::OriginalName("MaxPasswordLen", PreferredAlias = false)] MaxPasswordLen = 113,
  [pbr::OriginalName("DefaultBypassTimeout")] DefaultBypassTimeout = 900,
  [pbr::OriginalName("MaxIpcMessageSize")] MaxIpcMessageSize = 16384,
  [pbr::OriginalName("NoMfaPinCode")] NoMfaPinCode = 1000000,
}

#endregion
