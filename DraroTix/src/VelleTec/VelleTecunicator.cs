/*
 * Keeps one client connection to a local named pipe and trades protobuf messages with the service
 * at its other end. The private constructor builds the pipe and starts a loop that sends a state
 * query about once a second. Before any connection exists, that send finds the pipe unconnected,
 * which starts the same reconnect path that later failures use. Once connected, reads chain
 * through ReadCallback: each read is parsed as one ServiceToClient message, and HandleServiceData
 * raises the matching event. Failed reads, failed sends and a closed pipe all go to
 * HandleDisconnection, which raises the connection event once per outage and runs one background
 * loop calling ConnectNamedPipe until it succeeds.
 */
using System;
using System.Diagnostics;
using System.IO.Pipes;
using System.Threading.Tasks;

using Google.Protobuf;

namespace VelleTec
{
	public class VelleTecunicator : IDisposable
	{
		#region Properties

		/// <summary>
		/// The instance is built on first access; Create only touches it, so the constructor and
		/// its polling loop start at a moment the caller chooses.
		/// </summary>
		public static VelleTecunicator Instance { get; } = new VelleTecunicator();

		protected NamedPipeClientStream _namedPipe;
		/// <summary>
		/// This is both the read buffer size and the send limit: SendCommand refuses any payload of
		/// 16384 bytes or more.
		/// </summary>
		protected const int _maxMessageSize = 16 * 1024;
		/// <summary>
		/// Every log call in this class goes through this one switch, and each call picks its own
		/// level.
		/// </summary>
		protected static TraceSwitch _traceSwitchEppServiceCommunication = new TraceSwitch("VelleTecunicator", "VelleTecunicator:");

		#endregion

		#region Delegates
		public delegate void EPPFinishedUploadLogs(Proto.Ipc.S2cFinishedUploadLogs data);
		public delegate void EPPIpcConnection(bool connection);
		public delegate void EPPQuarantineFilesList(Proto.Ipc.S2cQuarantineFileList data);
		public delegate void EPPStateDelegate(Proto.Ipc.S2cEppState data);
		public delegate void EPPUserNotification(string message);
		#endregion
		#region Events
		public event EPPStateDelegate eppStateAndStats;
		public event EPPQuarantineFilesList eppQuarantineFileList;
		public event EPPIpcConnection eppIpcConnection;
		public event EPPUserNotification eppUserNotification;
		public event EPPFinishedUploadLogs eppFinishedUploadLogs;
		#endregion

		#region Fields
		/// <summary>
		/// Every read in the chain reuses this buffer from offset 0, so each message is parsed
		/// before ReadCallback issues the next BeginRead in its finally block.
		/// </summary>
		protected byte[] _namedPipeBuffer = new byte[_maxMessageSize];
		private Task _queryEppStateTask;
		private Task _reconnectTask;
		private readonly object _syncLock = new object();
		private readonly object _sendLock = new object();
		/// <summary>
		/// This flag is true while a reconnect loop runs. During that time the polling loop sends
		/// nothing, and HandleDisconnection starts no second loop.
		/// </summary>
		private bool _isReconnecting = false;
		/// <summary>
		/// This flag is set on the first failure, so the false connection event fires once per
		/// outage. Only a successful reconnect loop clears it again.
		/// </summary>
		private bool _hasDisconnected = false;
		private System.Threading.CancellationTokenSource _cancellationTokenSource = new System.Threading.CancellationTokenSource();
		#endregion
		/// <summary>
		/// Two separate timestamps limit the connect-failure log and the closed-by-service log to
		/// one line per ten minutes each. Starting at MinValue lets the first line of each through.
		/// </summary>
		private DateTime _lastLogTime = DateTime.MinValue;
		private DateTime _lastLogTimeReadBuffer = DateTime.MinValue;
		private readonly TimeSpan _logInterval = TimeSpan.FromMinutes(10);

		public static void Create()
		{
			_ = VelleTecunicator.Instance;
		}

		#region Constructors

		private VelleTecunicator()
		{
			InitNamedPipe();
			// The loop runs until Dispose cancels _cancellationTokenSource.
			_queryEppStateTask = QueryEppStateTask(_cancellationTokenSource.Token);
			if (_queryEppStateTask.Status == TaskStatus.Created)
			{
				// Start only if the task was not started yet
				StartEppStateQueryTask();
			}
		}

		public void StartEppStateQueryTask()
		{
			_queryEppStateTask.Start();
		}

		/// <summary>
		/// Closes and disposes any previous pipe, then replaces it with a new, unconnected client
		/// for "cytelio-EPP" on the local machine ("."). The asynchronous option is what lets
		/// BeginRead run in the background.
		/// </summary>
		private void InitNamedPipe()
		{
			if (_namedPipe != null)
			{
				_namedPipe.Close();
				_namedPipe.Dispose();
			}

			// Use Asynchronous for managed compatibility
			_namedPipe = new NamedPipeClientStream(
			"."
			, "cytelio-EPP"
			, PipeDirection.InOut
			, PipeOptions.Asynchronous
			);
		}

		#endregion

		#region QueryEppStateTask
		/// <summary>
		/// An exception from one send is logged, and the loop goes on to the next second.
		/// Cancellation during the delay ends the task as cancelled, which Dispose expects.
		/// </summary>
		private static async Task QueryEppStateTask(System.Threading.CancellationToken cancellationToken)
		{
			while (!cancellationToken.IsCancellationRequested)
			{
				try
				{
					// Send Query only if it's not reconnecting
					if (VelleTecunicator.Instance != null && !VelleTecunicator.Instance._isReconnecting)
					{
						// The null test matters on the first pass. That pass runs inside the
						// constructor, before Instance is assigned, so Instance is still null and
						// no query is sent.
						VelleTecunicator.Instance.SendQueryStateCommand();
					}
				}
				catch (Exception ex)
				{
					// Log the exception or handle it appropriately
					DraroTix.Log.WriteLineEx(_traceSwitchEppServiceCommunication, TraceLevel.Error, $"QueryEppStateTask: {ex.Message}");
				}
				// Because of this delay, a query goes out at most about once a second.
				await Task.Delay(1000, cancellationToken);
			}
		}
		#endregion QueryEppStateTask

		#region Receive callback + process receive

		/// <summary>
		/// Completes one asynchronous read and issues the next one from finally, even after the
		/// closed-pipe return. If the pipe is not connected, it first waits three seconds. If that
		/// BeginRead throws, this chain stops and HandleDisconnection is called.
		/// </summary>
		private async void ReadCallback(IAsyncResult ar)
		{
			int bytesRead = 0;

			try
			{
				bytesRead = _namedPipe.EndRead(ar);
				// A read of zero bytes means the service closed its end.
				if (bytesRead == 0)
				{
					if (DateTime.Now - _lastLogTimeReadBuffer > _logInterval)
					{
						_lastLogTimeReadBuffer = DateTime.Now;
						DraroTix.Log.WriteLineEx(_traceSwitchEppServiceCommunication, TraceLevel.Error, "EPP pipe was closed by service");
					}
					// Closed here too, so that the reconnect sees it as not connected.
					_namedPipe.Close();
					HandleDisconnection();
					return;
				}

				// Only the first bytesRead bytes of the shared buffer are parsed. This relies on
				// one read returning one complete message.
				var parsedMessageFromService = Proto.Ipc.ServiceToClient.Parser.ParseFrom(_namedPipeBuffer, 0, bytesRead);

				TraceLevel traceLevel = TraceLevel.Info;
				// The state replies arrive about once a second, so they log at Verbose while
				// everything else logs at Info.
				if (parsedMessageFromService.Cmd == Proto.Ipc.ServiceToClient.Types.Commands.VpnstateAndStats ||
					parsedMessageFromService.Cmd == Proto.Ipc.ServiceToClient.Types.Commands.Vpnstate)
				{
					traceLevel = TraceLevel.Verbose;
				}
				DraroTix.Log.WriteLineEx(_traceSwitchEppServiceCommunication, traceLevel, $"EPP Comm Receive {parsedMessageFromService}");
				HandleServiceData(parsedMessageFromService);
			}
			catch (Exception ex)
			{
				// Parse errors and handler errors are treated the same way as a lost connection.
				HandleDisconnection();
				DraroTix.Log.WriteLineEx(_traceSwitchEppServiceCommunication, TraceLevel.Error, $"ReceiveCallback: {ex.Message}");
			}
			finally
			{
				try
				{
					if (!_namedPipe.IsConnected)
					{
						await Task.Delay(3000);
					}
					_namedPipe.BeginRead(_namedPipeBuffer, 0, _maxMessageSize, ReadCallback, null);
				}
				catch (Exception ex)
				{
					HandleDisconnection();
					DraroTix.Log.WriteLineEx(_traceSwitchEppServiceCommunication, TraceLevel.Error, $"ReceiveCallback2: {ex.Message}");
				}
			}
		}

		#endregion
		/// <summary>
		/// Returns true if a connection exists or was just made, and false after a failed attempt,
		/// which makes the reconnect loop try again. If the pipe is connected and the reconnect
		/// flag is set, only the flag is cleared. If the pipe is unconnected, a new pipe is built
		/// and connected with a 2000 ms timeout, and the read chain starts. If the pipe is
		/// connected and no reconnect is pending, it returns true and does nothing.
		/// </summary>
		public bool ConnectNamedPipe()
		{
			lock (_syncLock)
			{
				if (_namedPipe.IsConnected && _isReconnecting)
				{
					// The pipe is still connected and its read chain is running, so only the state is restored.
					_isReconnecting = false;
					eppIpcConnection?.Invoke(true);
					return true;
				}
				if (!_namedPipe.IsConnected || _isReconnecting)
				{
					try
					{
						// The pipe of a lost connection is not connected again: each attempt
						// starts from a new one.
						InitNamedPipe();
						_namedPipe.Connect(2000);
						_ = _namedPipe.ReadMode;
						// Where only byte mode exists (Mono), the pipe stays in it and the service writes one message at a time.
						try { _namedPipe.ReadMode = PipeTransmissionMode.Message; } catch (PlatformNotSupportedException) { }
						// The read chain starts here after each successful connect, and
						// ReadCallback keeps it going.
						_namedPipe.BeginRead(_namedPipeBuffer, 0, _maxMessageSize, ReadCallback, null);
						// _hasDisconnected is not cleared here. The reconnect loop clears it after
						// this returns true.
						_isReconnecting = false;
						eppIpcConnection?.Invoke(true);
						return true;
					}
					catch (Exception ex)
					{                        
                        // Log all Exceptions with interval
                        if (DateTime.Now - _lastLogTime > _logInterval)
                        {
                            _lastLogTime = DateTime.Now;
                            DraroTix.Log.WriteLineEx(_traceSwitchEppServiceCommunication, TraceLevel.Error, $"{System.Reflection.MethodBase.GetCurrentMethod().Name}: Cannot connect pipe: {ex.Message}");
                        }
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// This can be called from the read callback, from sends and from the polling loop,
		/// possibly at the same time. The lock and _isReconnecting let only one reconnect loop
		/// exist at a time.
		/// </summary>
		private void HandleDisconnection()
		{
			lock (_syncLock)
			{
				if (!_hasDisconnected) //Initial disconnection state, call eppIpcConnection event
				{
					_hasDisconnected = true;
					eppIpcConnection?.Invoke(false);
				}

				// If already reconnecting so not calling to new HandleDisconnection
				if (_isReconnecting)
					return;

				_isReconnecting = true;

				// Start background reconnection process, not blocking the main thread
				_reconnectTask = Task.Run(async () =>
				{
					try
					{
						// Retry connection until successful
						do
						{
							// The first attempt comes 5 s after the failure. Later attempts come
							// every 5 s plus up to 2 s of connect timeout.
							await Task.Delay(5000); // Wait before retrying to avoid tight loop
							lock (_syncLock)
							{
								// The loop ends without connecting once _hasDisconnected has been
								// cleared.
								if (!_hasDisconnected) //already reconnected
								{
									_isReconnecting = false;
									return;
								}
							}
						}
						while (!ConnectNamedPipe());

						// Reconnected successfully
						lock (_syncLock)
						{
							_isReconnecting = false;
                            // Clearing this lets the next failure raise the false connection event
                            // again.
                            _hasDisconnected = false;
                        }
						DraroTix.Log.WriteLineEx(_traceSwitchEppServiceCommunication, TraceLevel.Info, "HandleDisconnection: Successfully reconnected to named pipe");
					}
					catch (Exception ex)
					{
						DraroTix.Log.WriteLineEx(_traceSwitchEppServiceCommunication, TraceLevel.Error, $"HandleDisconnection: Reconnection process failed: {ex.Message}");
					}
					finally
					{
						// The flag is cleared on every exit path, so a later failure can start a
						// new loop.
						lock (_syncLock)
						{
							_isReconnecting = false;
						}
					}
				}, _cancellationTokenSource.Token);
			}
		}

		/// <summary>
		/// Each command sent by this class carries only a command code and a timestamp, with no
		/// body.
		/// </summary>
		private Proto.Ipc.ClientToService CreateBasicMessage(Proto.Ipc.ClientToService.Types.Commands cmd)
		{
			return new Proto.Ipc.ClientToService
			{
				Timestamp = DraroTix.Utils.timeStampMs(),
				Cmd = cmd
			};
		}

		private void SendQueryStateCommand()
		{
			SendCommand(CreateBasicMessage(Proto.Ipc.ClientToService.Types.Commands.QueryEppState));
		}

		/// <summary>
		/// Serialises the message with ToByteArray and passes it to the byte overload. The frequent
		/// state query logs at Verbose.
		/// </summary>
		public bool SendCommand(Proto.Ipc.ClientToService protobufMsg)
		{
			TraceLevel traceLevel = TraceLevel.Info;
			if (protobufMsg.Cmd == Proto.Ipc.ClientToService.Types.Commands.QueryEppState)
			{
				traceLevel = TraceLevel.Verbose;
			}

			DraroTix.Log.WriteLineEx(_traceSwitchEppServiceCommunication, traceLevel, $"EPP Comm Sending {protobufMsg}");

			return SendCommand(protobufMsg.ToByteArray());
		}

		/// <summary>
		/// Returns false without writing when the payload is too large, when the pipe is not
		/// connected or when the write throws. The last two cases also start the reconnect path.
		/// For example, 16384 bytes are refused and 16383 bytes are written. _sendLock makes the
		/// polling loop and public callers write one after another.
		/// </summary>
		public bool SendCommand(byte[] data)
		{
			if (data.Length >= _maxMessageSize)
			{
				// Trace, 'data' can't be bigger than _maxMessageSize
				DraroTix.Log.WriteLineEx(_traceSwitchEppServiceCommunication, TraceLevel.Error, $"Message can't be send to service due to length limit:\n{data.Length} max message size: {_maxMessageSize}");
				return false;
			}

			lock (_sendLock)
			{
				try
				{
					if (!_namedPipe.IsConnected)
					{
						DraroTix.Log.WriteLineEx(_traceSwitchEppServiceCommunication, TraceLevel.Error, "SendCommand: Pipe is not connected");
						HandleDisconnection();
						return false;
					}
					_namedPipe.Write(data, 0, data.Length);
					_namedPipe.Flush();
					return true;
				}
				catch (Exception ex)
				{
					DraroTix.Log.WriteLineEx(_traceSwitchEppServiceCommunication, TraceLevel.Error, $"SendCommand:{ex.Message}");
					HandleDisconnection();
					return false;
				}
			}
		}

		#region ProcessData
		/// <summary>
		/// On receiving data from the service, can be message or command response
		/// can be called from a different thread
		/// </summary>
		/// <param name="msg">
		/// The parsed message received from the service</param>
		/// <returns>
		/// void
		/// </returns> 
		private void HandleServiceData(Proto.Ipc.ServiceToClient msg)
		{
			try
			{
				// Each command expects one body case. A mismatch throws, the exception is logged,
				// and that message raises no event.
				switch (msg.Cmd)
				{
					// For this command the body is only checked, and no event is raised.
					case Proto.Ipc.ServiceToClient.Types.Commands.Vpnstate:
						try
						{
							if (msg.BodyCase != Proto.Ipc.ServiceToClient.BodyOneofCase.VpnState)
								throw new Exception($"Invalid body for message ({msg.BodyCase})");
						}
						catch (Exception vpnEx)
						{
							DraroTix.Log.WriteLineEx(_traceSwitchEppServiceCommunication, TraceLevel.Error, $"exception on message: {msg.Cmd} exception message: {vpnEx.Message}");
						}
						break;

					case Proto.Ipc.ServiceToClient.Types.Commands.VpnstateAndStats:
						try
						{
							if (msg.BodyCase != Proto.Ipc.ServiceToClient.BodyOneofCase.VpnState)
								throw new Exception($"Invalid body for message ({msg.BodyCase})");
							{
									// A non-empty notification text is raised before the state
									// event of the same message.
									if (msg.VpnState.EndUserNotificationMessage != null && msg.VpnState.EndUserNotificationMessage.Length > 0)
									{
										eppUserNotification?.Invoke(msg.VpnState.EndUserNotificationMessage);
									}
									eppStateAndStats?.Invoke(msg.VpnState);
							}
						}
						catch (Exception e)
						{
							DraroTix.Log.WriteLineEx(_traceSwitchEppServiceCommunication, TraceLevel.Error, $"exception on message: {msg.Cmd} exception message: {e.Message}");
						}
						break;
					case Proto.Ipc.ServiceToClient.Types.Commands.UserNotification:
						// Unlike the cases above, this throw goes to the outer catch, which logs
						// only the exception text.
						if (msg.BodyCase != Proto.Ipc.ServiceToClient.BodyOneofCase.UserNotification)
							throw new Exception($"Invalid body for message ({msg.BodyCase})");

						if (!string.IsNullOrEmpty(msg.UserNotification.Message))
						{
							eppUserNotification?.Invoke(msg.UserNotification.Message);
						}
						break;
					// These two cases pass the body on without checking BodyCase. When a different
					// oneof case is set, the generated accessor returns null to the handler.
					case Proto.Ipc.ServiceToClient.Types.Commands.FinishedUploadLogs:
							eppFinishedUploadLogs?.Invoke(msg.FinishedUploadLogs);
						break;
					case Proto.Ipc.ServiceToClient.Types.Commands.QuarantineFileList:
							eppQuarantineFileList?.Invoke(msg.QuarantineFilesList);
						break;


					default:
						DraroTix.Log.WriteLineEx(_traceSwitchEppServiceCommunication, TraceLevel.Error, $"Command not supported: {msg.Cmd}");
						break;
				}
			}
			catch (Exception ex)
			{
				DraroTix.Log.WriteLineEx(_traceSwitchEppServiceCommunication, TraceLevel.Error, ex.Message ?? "");
			}
		}
		#endregion
		/// <summary>
		/// These public senders discard SendCommand's result, so callers see no failure. A failed
		/// send only starts the reconnect path.
		/// </summary>
		public void SendUploadLogsCommand()
		{
			SendCommand(CreateBasicMessage(Proto.Ipc.ClientToService.Types.Commands.UploadLogs));
		}

		public void SendStartOnDemandScan()
		{
			SendCommand(CreateBasicMessage(Proto.Ipc.ClientToService.Types.Commands.StartOnDemandScan));
		}

		public void SendStopOnDemandScan()
		{
			SendCommand(CreateBasicMessage(Proto.Ipc.ClientToService.Types.Commands.StopOnDemandScan));
		}
		public void SendGetQuarantineFiles()
		{
			SendCommand(CreateBasicMessage(Proto.Ipc.ClientToService.Types.Commands.GetQuarantineFiles));
		}

		/// <summary>
		/// Cancels the polling loop, then waits for it and for any reconnect loop. The
		/// AggregateException that Wait throws for a cancelled task is swallowed. Only after that
		/// are the pipe and the token source disposed.
		/// </summary>
		public void Dispose()
		{
			_cancellationTokenSource.Cancel();

			try
			{
				_queryEppStateTask?.Wait();
			}
			catch (AggregateException)
			{
			}
			try
			{
				_reconnectTask?.Wait();
			}
			catch (AggregateException)
			{
			}

			_namedPipe?.Dispose();
			_cancellationTokenSource.Dispose();
		}

	}
}
