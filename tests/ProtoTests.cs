using System.Linq;
using Google.Protobuf;
using Google.Protobuf.Reflection;
using Xunit;

namespace Tests
{
    public class ProtoTests
    {
        [Fact]
        public void ServiceToClientWithVpnStateRoundTrips()
        {
            var msg = new ServiceToClient
            {
                Cmd = ServiceToClient.Types.Commands.Vpnstate,
                VpnState = new S2cVPNState
                {
                    State = Proto.SdpClientEnums.AppState.Running,
                    Extra = new S2cVPNStateExtra { InIp = "10.0.0.2", AccessLevel = Proto.SdpClientEnums.SdpAccessLevel.WanOnly, ClientLatitude = 1.5, ShowPopLocation = true },
                    AntiTamperStatus = new S2cVPNStateAntiTamperStatus
                    {
                        IsActive = true,
                        ProtectState = new Proto.ClientAntiTamper.ProtectState { ConfigProtectLevel = Proto.ClientAntiTamper.ProtectLevel.Protect },
                    },
                },
            };
            var back = ServiceToClient.Parser.ParseFrom(msg.ToByteArray());
            Assert.Equal(msg, back);
            Assert.Equal(1.5, back.VpnState.Extra.ClientLatitude);
        }

        [Fact]
        public void EveryReflectionClassLinks()
        {
            var files = new[]
            {
                IpcReflection.Descriptor, AccountmanagerReflection.Descriptor,
                Proto.SdpClientEnums.SdpClientEnumsReflection.Descriptor, Proto.ControlPlane.ErrorCodesReflection.Descriptor,
                Proto.ControlPlane.CommonReflection.Descriptor, Coresvc.CoresvcIpcReflection.Descriptor,
                Proto.ClientAntiTamper.ClientAntiTamperReflection.Descriptor, Diagnostics.DiagnosticsReflection.Descriptor,
                Proto.Ipc.IpcReflection.Descriptor,
            };
            // Accessors are bound to the message classes' members by name, so this also checks the hand classes.
            foreach (MessageDescriptor message in files.SelectMany(f => f.MessageTypes))
            {
                foreach (FieldDescriptor field in message.Fields.InDeclarationOrder())
                    Assert.NotNull(field.Accessor);
                foreach (OneofDescriptor oneof in message.Oneofs)
                    Assert.NotNull(oneof.Accessor);
            }
        }
    }
}
