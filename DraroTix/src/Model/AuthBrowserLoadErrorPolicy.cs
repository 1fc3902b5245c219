namespace DraroTix.Model
{
    /// <summary>
    /// Decides which CEF load failures should abort the internal authentication browser
    /// and mark the current authentication attempt as failed.
    /// </summary>
    public static class AuthBrowserLoadErrorPolicy
    {
        /// <summary>
        /// Main-frame failures always abort; sub-frame failures abort only when the caller opts in
        /// with abortSubFrameErrors.
        /// </summary>
        public static bool ShouldAbort(bool isMainFrame, bool abortSubFrameErrors)
        {
            return isMainFrame || abortSubFrameErrors;
        }

        /// <summary>
        /// A load counts as a failure only if it did not succeed and was neither canceled nor
        /// aborted, so loads interrupted by those two are never treated as errors.
        /// </summary>
        public static bool IsActionableNavigationFailure(bool isSuccess, bool operationCanceled, bool connectionAborted)
        {
            return !isSuccess && !operationCanceled && !connectionAborted;
        }
    }

    /// <summary>
    /// Coalesces repeated CEF load errors from one authentication attempt into one user dialog per outage.
    /// A new in-dialog retry changes the generation, naturally rearming the next error dialog.
    /// </summary>
    public sealed class AuthBrowserFailedAttemptTracker
    {
        private long _failedGeneration;
        private bool _failedAttemptStopsVpn;
        private bool _errorDialogOpen;

        public bool IsErrorDialogOpen
        {
            get { return _errorDialogOpen; }
        }

        public bool RecordFailure(long generation, bool cancelStopsVpn)
        {
            // Generation and stop flag are stored before the open-dialog check, so dismissal
            // compares against the latest failing generation.
            _failedGeneration = generation;
            _failedAttemptStopsVpn = cancelStopsVpn;

            if (_errorDialogOpen)
            {
                // Many CEF resources can fail for one outage; do not open a dialog per resource,
                // and do not reset the original dialog decision on the same generation.
                return false;
            }

            _errorDialogOpen = true;
            return true;
        }

        public bool DismissErrorDialog(long currentGeneration, out bool stopVpn)
        {
            // A dismissal reports a close only when a dialog is open and the failure belongs to
            // the current generation. A retry that changed the generation yields false and stopVpn
            // false.
            bool shouldClose = _errorDialogOpen && _failedGeneration == currentGeneration;
            stopVpn = shouldClose && _failedAttemptStopsVpn;

            // Cleared unconditionally, so the next RecordFailure opens a new dialog.
            _errorDialogOpen = false;
            _failedAttemptStopsVpn = false;
            return shouldClose;
        }
    } // class AuthBrowserFailedAttemptTracker
} // namespace DraroTix.Model
