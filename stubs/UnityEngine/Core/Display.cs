// Stand-in for UnityEngine's Display: the one monitor that Screen stands for; no second display is connected.
namespace UnityEngine
{
    public class Display
    {
        public static Display[] displays = { new Display() };

        public void Activate() { }
    }
}
