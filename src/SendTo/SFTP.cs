/*
 * Holds one static method that returns a fixed string.
 */
using Qios.DevSuite.Components;

using WinTailMulti.Utils;

namespace WinTailMulti.SendTo {
    class SFTP {

        public static string crateman() {
            return "gogo";
        }

    }
}
