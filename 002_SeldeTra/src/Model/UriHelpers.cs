using System;

namespace SeldeTra.Model
{
    internal class UriHelpers
    {
        /// <summary>
        /// Checks run in order and the first failure sets result. On success, result stays empty.
        /// </summary>
        public bool TryValidateUri(string url, out string result)
        {
            result = string.Empty;

            try
            {
                bool b1 = Uri.IsWellFormedUriString(url, UriKind.Absolute);
                if (b1)
                {
                    Uri test;
                    bool b2 = Uri.TryCreate(url, UriKind.Absolute, out test);
                    if (b2)
                    {
                        bool b3 = Uri.CheckSchemeName(test.Scheme);
                        if (b3)
                        {
                            UriHostNameType hostNameType = Uri.CheckHostName(test.Host);

                            if (hostNameType != UriHostNameType.Unknown)
                            {
                                return true;
                            }
                            result = "Invalid host type: " + hostNameType;
                        }
                        else
                        {
                            result = "Invalid scheme: " + test.Scheme;
                        }
                    }
                    else
                    {
                        result = "Unable to create URI";
                    }
                }
                else
                {
                    result = "Invalid url string";
                }
            }
            catch (Exception ex)
            {
                // Any exception text from the checks becomes the message, and the method returns
                // false.
                result = ex.Message;
            }
            return false;
        }
    }
}
