/*
 * Bool-tagged input parameter; all storage lives in InputParameter.
 */
namespace GameSystem
{
    public class InputParameterBool : InputParameter
    {
        public InputParameterBool()
        {
        }
    }
}
