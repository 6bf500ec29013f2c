/*
 * Int-tagged input parameter; all storage lives in InputParameter.
 */
namespace GameSystem
{
    public class InputParameterInt : InputParameter
    {
        public InputParameterInt()
        {
        }
    }


}
