using System.IO.Compression;

namespace DraroTix.Model
{
	/// <summary>
	/// Fills in the client-side details (account info, event log choice) before calling the shared
	/// log collection in the base class.
	/// </summary>
	public class ZipLogFilesClient : ZipLogFiles
	{
		private UserAccountInfo clientAccountInfo()
		{
			return new UserAccountInfo()
			{
				Account = AccountsManager.Instance.Account,
				Username = AccountsManager.Instance.Username,
				AccountId = AccountsManager.Instance.CurrentUserAccountId
			};
		}

		private bool collectEventLog()
		{
			// Event logs are included when either registry switch is on.
			return (CytelioRegistry.Instance.CollectEventLogsEnabled || CytelioRegistry.Instance.ForceCollectEventLogsEnabled);
		}

		//after communicating with the service to collect the logs and dumps, zip them up and move to SelectedPath
		public string CollectAndZipLogs(string SelectedPath, bool remove, bool collectDmpFiles = true, string tempDirName = "CytelioLogsTemp")
		{
			return CollectAndZipLogs(ConnectionManager.Instance.ServiceCommunication, clientAccountInfo(), SelectedPath, remove, collectEventLog(), collectDmpFiles, tempDirName);
		}
	}
}
