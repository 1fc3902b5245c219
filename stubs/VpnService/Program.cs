// Stand-in for the VPN background service (the Windows service behind the pipes "cytelio-VPN" and
// "cytelio-EPP"): a console program that answers PrinoRix, BraraLin, RenriTor and LogLevelSetup over those
// pipes with the tree's own protobuf classes, keeping in memory what it is told. Commands.cs holds the answers.
//
// Start:  mono VpnService.exe [--accounts <file>] [--pincode <n>]      (prints "VpnService: ready" when listening)
//
// Standard input, one command a line:
//   push error <code> [text]        ErrorMessage push (code: S2cErrorMessage.Code name or number, text: additionalInfo)
//   push notification <text>        UserNotification push (body) on cytelio-VPN, UserNotification on cytelio-EPP
//   push update <version>           UpdateVersionAvailable push; UserCheckForUpgrade announces it again later
//   push progress <status> [pct]    UpdateProgressNotification push (status: name or number)
//   push session <seconds> [reason] UTSession push: the session (private access) expires in <seconds>
//   push extra <type> [json]        any push: its NotificationType (name or number) and S2cNotificationMessageExtra in protobuf JSON;
//                                   a VDISessionList in it is the one the VDISessionList request is answered with from then on
//   state <AppState>                sets the service state (name or number) and pushes it
//   network <json>                  the network the state reports (S2cNetworkStateInfo), e.g. Wi-Fi and its signal
//   show                            prints the state, the accounts and the last message of each command received
//   drop [epp]                      closes every client's pipe (epp: the cytelio-EPP ones) without a word, as a service that is lost
//   exit                            ServiceExit{ExitReasonStop} to every client, then ends
//
// The accounts file: one JSON object; each section is the protocol's own message in protobuf JSON (field names
// as in ipc.proto / accountmanager.proto), every section optional:
//   "accounts":   CredentialsListForUI, e.g. {"selected":0,"list":[{"account":"acme","username":"alice"}]}
//   "pincode":    number; the anti-tamper disable code and the always-on bypass code (--pincode wins)
//   "antiTamperLevel": AntiTamperProtectLevel name at start (default Off)
//   "stats":      S2cVPNStateExtra sent while Running (sNme, sAdr, inIp, lcIP, popId, accessLevel, ...)
//   "loginUrl":   utLoginUrl of the sign-in pushes (add user, re-authenticate)
//   "update":     the version on offer from the start, announced when UserCheckForUpgrade asks (as push update)
//   "logLevels":  {"<log name>":"<level>", ...}; DefaultLogging goes back to these
//   "coBranding": S2cCoBrandingInfo; "feedback": S2cUserFeedbackConfig; "version": S2cVersion
//   "info":       {"<GetInfoType name>": <any JSON, sent as the info text>, ...}
//   "network":    S2cNetworkStateInfo, the network each state reports
//   "vdiSessions": VDISessionList, the answer to the VDISessionList request (its account, if empty: the selected one's)
//   "epp":        Proto.Ipc.S2cEppState (default state EppProtected); "quarantine": Proto.Ipc.S2cQuarantineFileList
//
// Framing: Mono's named pipes are Unix sockets in byte mode, so each message goes out alone in one Write+Flush and
// the next one waits Pace ms, so that each read of the client (16384 bytes, one ParseFrom) holds one message.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using Google.Protobuf;
using Struct = Google.Protobuf.WellKnownTypes.Struct;

namespace VpnService
{
    class Client
    {
        public PipeStream Pipe;
        public bool Epp;
        public readonly BlockingCollection<byte[]> Out = new BlockingCollection<byte[]>();
    }

    static partial class Program
    {
        const int Pace = 100;
        static readonly object Sync = new object();
        static readonly List<Client> Clients = new List<Client>();
        static Struct Settings = new Struct();

        static void Main(string[] args)
        {
            uint? pincode = null;
            for (int i = 0; i < args.Length; i += 2)
            {
                if (i + 1 < args.Length && args[i] == "--accounts")
                    Settings = JsonParser.Default.Parse<Struct>(File.ReadAllText(args[i + 1]));
                else if (i + 1 < args.Length && args[i] == "--pincode")
                    pincode = uint.Parse(args[i + 1]);
                else
                {
                    Console.Error.WriteLine("usage: VpnService.exe [--accounts <file>] [--pincode <n>]");
                    Environment.Exit(2);
                }
            }
            Init(pincode);

            // Both pipes take connects once their first server instance exists, before the service says it is ready.
            var vpn = Server("cytelio-VPN");
            var epp = Server("cytelio-EPP");
            new Thread(() => Listen(vpn, "cytelio-VPN", false)) { IsBackground = true }.Start();
            new Thread(() => Listen(epp, "cytelio-EPP", true)) { IsBackground = true }.Start();
            Console.WriteLine("VpnService: ready");

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lock (Sync)
                {
                    try { Command(line); }
                    catch (Exception e) { Console.WriteLine("error: " + e.Message); }
                }
            }
            Thread.Sleep(Timeout.Infinite);
        }

        // A new server instance listens as soon as a client has connected to the previous one.
        static void Listen(NamedPipeServerStream pipe, string name, bool epp)
        {
            for (; ; pipe = Server(name))
            {
                pipe.WaitForConnection();
                var c = new Client { Pipe = pipe, Epp = epp };
                lock (Clients) Clients.Add(c);
                new Thread(() => Serve(c)) { IsBackground = true }.Start();
                new Thread(() => Write(c)) { IsBackground = true }.Start();
            }
        }

        static NamedPipeServerStream Server(string name) =>
            new NamedPipeServerStream(name, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte);

        static void Serve(Client c)
        {
            var buffer = new byte[(int)Constants.MaxIpcMessageSize];
            try
            {
                for (int n; (n = c.Pipe.Read(buffer, 0, buffer.Length)) > 0;)
                {
                    foreach (var s in Split(buffer, n))
                    {
                        lock (Sync)
                        {
                            try
                            {
                                if (c.Epp)
                                    HandleEpp(c, Proto.Ipc.ClientToService.Parser.ParseFrom(s.Array, s.Offset, s.Count));
                                else
                                    Handle(c, ClientToService.Parser.ParseFrom(s.Array, s.Offset, s.Count));
                            }
                            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
                        }
                    }
                }
            }
            catch (Exception e) { Console.WriteLine("pipe: " + e.Message); }
            lock (Clients) Clients.Remove(c);
            c.Out.CompleteAdding();
            c.Pipe.Dispose();
        }

        // A client writes one message per Write, but two quick writes may come in one read of a byte-mode pipe.
        // Every message of both pipes starts with its timestamp (field 1) and protobuf writes fields in number
        // order, so a field 1 after other fields starts the next message.
        static IEnumerable<ArraySegment<byte>> Split(byte[] buffer, int n)
        {
            var input = new CodedInputStream(buffer, 0, n);
            int start = 0;
            while (!input.IsAtEnd)
            {
                int position = (int)input.Position;
                if (WireFormat.GetTagFieldNumber(input.ReadTag()) == 1 && position > start)
                {
                    yield return new ArraySegment<byte>(buffer, start, position - start);
                    start = position;
                }
                input.SkipLastField();
            }
            yield return new ArraySegment<byte>(buffer, start, n - start);
        }

        static void Write(Client c)
        {
            try
            {
                foreach (var data in c.Out.GetConsumingEnumerable())
                {
                    c.Pipe.Write(data, 0, data.Length);
                    c.Pipe.Flush();
                    Thread.Sleep(Pace);
                }
            }
            catch (Exception) { }
        }

        static void Send(Client c, IMessage m)
        {
            try { c.Out.Add(m.ToByteArray()); }
            catch (InvalidOperationException) { }
        }

        static void Broadcast(IMessage m, bool epp = false)
        {
            lock (Clients)
                foreach (var c in Clients)
                    if (c.Epp == epp) Send(c, m);
        }

        // A section of the accounts file as the protocol message T; a new T when the file has none.
        static T Section<T>(string key) where T : IMessage, new()
        {
            return Settings.Fields.TryGetValue(key, out var v) ? JsonParser.Default.Parse<T>(JsonFormatter.Default.Format(v)) : new T();
        }

        static long Now() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        static TEnum Parse<TEnum>(string s) => (TEnum)Enum.Parse(typeof(TEnum), s, true);
    }
}
