using System.Runtime.InteropServices;
using Keys = System.Windows.Forms.Keys;

namespace Ralvanor.Engine {
    public class KeyboardInfo {

        /// <summary>
        /// Index passed to GetSystemMetrics to ask whether the primary and secondary mouse buttons
        /// are swapped.
        /// </summary>
        private const int SM_SWAPBUTTON = 23;

        [DllImport("user32")]
        private static extern short GetAsyncKeyState(int vKey);

        [DllImport("user32")]
        private static extern int GetSystemMetrics(int nIndex);

        /// <summary>
        /// Private constructor: only the static members are meant to be used.
        /// </summary>
        private KeyboardInfo() { }

        //Call this function to determine if Key is pressed or not.
        public static bool IsPressed(Keys key) {
            //First, check the state of both mouse buttons.
            if(key == Keys.LButton || key == Keys.RButton) {
                //Now we check if buttons are swaped, to avoid misleading 
                //results.
                if(GetSystemMetrics(SM_SWAPBUTTON) != 0) {
                    // With swapped buttons the physical left button reports as the other virtual
                    // key, so the key is mapped across.
                    key = (key == Keys.LButton ? Keys.RButton : Keys.LButton);
                }
            }

            //The key will be considered as pressed, only if the high-order bit is 1.
            //We mask with 0x8000 to filter out all of the low-order bytes.
            short result = GetAsyncKeyState((int)key);
            // Only the "currently down" bit is tested, so a key pressed and released since the
            // last call still reports false.
            return (result & 0x8000) == 0x8000;
        }
    }

}
