/*
 * Plain data passed to StateBar's state change events; setting Cancel stops a change.
 */
namespace MidaRio
{
    public class StateChangeEventArgs
    {
        public string CurrentState = "";
        public string NewState = "";
        public string Verb = "";
        public string TransitionType = "";
        public bool Cancel = false;
    }
}
