/*
 * Carries the reply of a transfer as one serializable object: session info, supporter, a download
 * URL and the GpId string, each kept as set with no checks.
 */
using System;

namespace ZenbeNex.Model
{
    [Serializable]
    class OnTransferResponse
    {
        /// <summary>
        /// Runtime serialization walks into both referenced objects, so their types must be
        /// serializable too.
        /// </summary>
        private SessionInfo _sessionInfo;
        private Supporter _supporter;
        private string _RtsDownloadUrl;
        private string _GpId;

        public SessionInfo SessionInfo
        {
            get { return _sessionInfo; }
            set { _sessionInfo = value; }
        }

        public Model.Supporter Supporter
        {
            get { return _supporter; }
            set { _supporter = value; }
        }


        public string RtsDownloadUrl
        {
            get { return _RtsDownloadUrl; }
            set { _RtsDownloadUrl = value; }
        }

        public string GpId
        {
            get { return _GpId; }
            set { _GpId = value; }
        }
    }
}
