/*
 * The state of checking a feed address: Pending until it is checked, then Ok or Failed.
 */
namespace SeldeTra.VmHelpers
{
    public enum UriVerificationResult
    {
        Pending,
        Ok,
        Failed
    }
}
