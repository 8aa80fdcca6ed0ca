/*
 * Represents one editable feed URL, such as a row in a data grid, and tracks its validation and
 * reachability. Setting Url checks the syntax through UriHelpers, marks a replaced URL as Updated,
 * and resets any earlier verification to Pending. Verify then downloads the URL to time it and
 * records whether the download succeeded. CanUseThisUrl is true only when both checks have passed.
 * EndEdit normalises the text through the Url setter, so that step revalidates the URL too.
 * Setters raise PropertyChanged only when the value actually changes.
 */
using System;
using System.ComponentModel;
using System.Net;
using SeldeTra.Model;

namespace SeldeTra.VmHelpers
{
    public sealed class CrudWrapper : INotifyPropertyChanged, IEditableObject
    {
        /// <summary>
        /// One instance is shared by all wrappers; the helper has no fields, so sharing it carries
        /// no per-row state.
        /// </summary>
        private static readonly UriHelpers UriHelpers = new UriHelpers();
        private CrudState _state;
        private UriVerificationResult _uriVerificationResult;
        private string _url;
        private string _verificationResponseTime;

        public CrudState State
        {
            get { return _state; }
            set
            {
                if (value != _state)
                {
                    _state = value;
                    OnPropertyChanged("State");
                }
            }
        }

        public UriVerificationResult UriVerificationResult
        {
            get { return _uriVerificationResult; }
            set
            {
                if (value != _uriVerificationResult)
                {
                    _uriVerificationResult = value;
                    OnPropertyChanged("UriVerificationResult");
                }
            }
        }

        public string ValidationResult { get; private set; }

        public bool PassedValidation { get; private set; }

        public string Url
        {
            get { return _url; }
            set
            {
                if (value != _url)
                {
                    // When the URL is set for the first time, or replaced from empty, State is
                    // left unchanged. Only replacing an existing non-empty URL marks the row as
                    // Updated.
                    if (!string.IsNullOrEmpty(_url))
                    {
                        State = CrudState.Updated;
                    }
                    _url = value;
                    OnPropertyChanged("Url");

                    string result;
                    if (UriHelpers.TryValidateUri(_url, out result))
                    {
                        ValidationResult = "Ok";
                        PassedValidation = true;
                    }
                    else
                    {
                        ValidationResult = result;
                        PassedValidation = false;
                    }
                    // PassedValidation is set without a notification of its own; only
                    // ValidationResult announces the change.
                    OnPropertyChanged("ValidationResult");
                    // Any earlier verification belongs to the old URL, so its result and time are
                    // cleared and Verify must run again.
                    VerificationResponseTime = string.Empty;
                    UriVerificationResult = UriVerificationResult.Pending;
                }
            }
        }

        public string VerificationResponseTime
        {
            get { return _verificationResponseTime; }
            set
            {
                if (value != _verificationResponseTime)
                {
                    _verificationResponseTime = value;
                    OnPropertyChanged("VerificationResponseTime");
                }
            }
        }

        /// <summary>
        /// Verification runs only after syntax validation has passed; otherwise the row shows "Not
        /// attempted" and its verification result is left as it was.
        /// </summary>
        public void Verify()
        {
            if (!PassedValidation)
            {
                VerificationResponseTime = "Not attempted";
                return;
            }

            try
            {
                DateTime start = DateTime.Now;
                // DownloadString blocks the calling thread until the response arrives or fails,
                // and the measured time covers that whole wait.
                using (WebClient client = new WebClient())
                {
                    client.DownloadString(Url);
                }
                DateTime stop = DateTime.Now;
                TimeSpan span = stop - start;
                // The format gives three decimals and group separators. For example, 0.25 s shows
                // as "Ok - 0.250 seconds" and 1234.5 s as "Ok - 1,234.500 seconds", with
                // separators following the current culture.
                VerificationResponseTime = string.Format("Ok - {0} seconds", span.TotalSeconds.ToString("####,##0.000"));
                UriVerificationResult = UriVerificationResult.Ok;
            }
            catch (Exception ex)
            {
                // Any failure, such as a network or HTTP error, stores the exception message in
                // place of the time.
                VerificationResponseTime = ex.Message;
                UriVerificationResult = UriVerificationResult.Failed;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool CanUseThisUrl()
        {
            return PassedValidation && UriVerificationResult == UriVerificationResult.Ok;
        }

        #region Implementation of INotifyPropertyChanged

        private void OnPropertyChanged(string name)
        {
            // Raising the event is skipped when nobody has subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #endregion

        #region Implementation of IEditableObject

        public void BeginEdit()
        {
        }

        public void CancelEdit()
        {
        }

        public void EndEdit()
        {
            // A null URL becomes empty, which fails validation with "Invalid url string" without
            // marking the row Updated.
            if (Url == null)
            {
                Url = string.Empty;
            }
            Url = Url.Trim();
        }

        #endregion
    }
}
