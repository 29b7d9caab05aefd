using System;

namespace dordaDex
{
    /// <summary>
    /// One tracked program; its portal's driver fills the count, programInfoLogic.LoadWebInfo sets
    /// the status and the increase.
    /// </summary>
    public class programInfo
    {
        /// <summary>
        /// A driver sets only stateError; a failed fetch leaves the old count in
        /// place.
        /// </summary>
        public enum programInfoState { stateOK, stateDownloading, stateError, stateUnknownDriver, stateInformationReceived }

        private string _programName;
        public string ProgramName { get { return _programName; } set { _programName = value; } }
        
        private string _programAdress;
        public string ProgramAdress { get { return _programAdress; } set { _programAdress = value; } }
        
        private DateTime _lastChecked;
        public DateTime LastChecked { get { return _lastChecked; } set { _lastChecked = value; } }
        
        private bool _downloadEnabled;
        public bool DownloadEnabled { get { return _downloadEnabled; } set { _downloadEnabled = value; } }
        
        private int _downloadedCount;
        public int DownloadedCount { get { return _downloadedCount; } set { _downloadedCount = value; } }
        
        private programInfoState _status;
        public programInfoState Status { get { return _status; } set { _status = value; } }

        /// <summary>
        /// Stored separately from DownloadedCount; programInfoLogic.LoadWebInfo computes it from
        /// two checks.
        /// </summary>
        private int _increasedBy;
        public int IncreasedBy { get { return _increasedBy; } set { _increasedBy = value; } }
    }
}
