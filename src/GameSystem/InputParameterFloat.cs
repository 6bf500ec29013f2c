/*
 * Float-tagged input parameter; all storage lives in InputParameter.
 */
namespace GameSystem
{
    public class InputParameterFloat : InputParameter
    {
        public InputParameterFloat()
        {
        }
    }
}
