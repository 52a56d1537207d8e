/*
 * Adds one user-variable key, callsam, to the casino user variables.
 */
namespace Sam
{
    public class SAMUserVariables : Casino.CasinoUserVariables
    {
        public const string CALL_SAM = "callsam";
    }
}
