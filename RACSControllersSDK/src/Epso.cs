using System;

namespace RACSControllersSDK
{
    /// <summary>
    /// Frames exchanged with a USB-HID desk reader: STX, the reader address as two hex digits, a
    /// command letter with its data, then ETX. Command "R" asks for the card in the field; the
    /// reader answers "R" followed by the card code (nothing after "R" when no card is there).
    /// </summary>
    static class Epso
    {
        private const char Stx = '\x02';
        private const char Etx = '\x03';
        private const char ReadCardCommand = 'R';

        public static String readCardBuffer(int address)
        {
            return String.Format("{0}{1:X2}{2}{3}", Stx, address, ReadCardCommand, Etx);
        }

        /// <summary>
        /// The command letter and data of a reader's answer, or an empty string when the answer
        /// is not one whole frame.
        /// </summary>
        public static String getCardBuffer(String answer)
        {
            if (answer == null || answer.Length < 4 || answer[0] != Stx || answer[answer.Length - 1] != Etx)
                return String.Empty;
            return answer.Substring(3, answer.Length - 4);
        }
    }
}
