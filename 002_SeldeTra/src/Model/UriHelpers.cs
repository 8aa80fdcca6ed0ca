/*
 * Checks whether a string is a usable absolute URI. It requires a well-formed absolute string that
 * Uri can parse, a valid scheme name and a host type other than Unknown. On success it returns
 * true and leaves result empty. Otherwise it returns false, and result holds the message from the
 * first check that failed or from any exception.
 */
using System;

namespace SeldeTra.Model
{
    internal class UriHelpers
    {
        public bool TryValidateUri(string url, out string result)
        {
            result = string.Empty;

            try
            {
                if (Uri.IsWellFormedUriString(url, UriKind.Absolute))
                {
                    Uri uri;
                    if (Uri.TryCreate(url, UriKind.Absolute, out uri))
                    {
                        if (Uri.CheckSchemeName(uri.Scheme))
                        {
                            // Uri.CheckHostName returns Unknown for an empty host as well as for
                            // an unrecognised one, so URIs without a host are rejected.
                            UriHostNameType hostNameType = Uri.CheckHostName(uri.Host);

                            if (hostNameType != UriHostNameType.Unknown)
                            {
                                return true;
                            }
                            result = "Invalid host type: " + hostNameType;
                        }
                        else
                        {
                            result = "Invalid scheme: " + uri.Scheme;
                        }
                    }
                    else
                    {
                        result = "Unable to create URI";
                    }
                }
                else
                {
                    // Relative input such as "feeds/news" fails here, before any parsing happens.
                    result = "Invalid url string";
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
            }
            return false;
        }
    }
}
