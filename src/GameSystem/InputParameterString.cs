/*
 * String-tagged input parameter; all storage lives in InputParameter.
 */
namespace GameSystem
{
    public class InputParameterString : InputParameter
    {
        public InputParameterString()
        {
        }
    }
}
