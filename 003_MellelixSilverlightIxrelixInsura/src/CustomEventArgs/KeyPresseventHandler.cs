/*
 * Maps numeric key codes to display strings, storing the shifted form of a key under its code plus
 * OFFSET_SHIFT. The table is filled once in the constructor. GetKey looks up the plain or shifted
 * code and returns an empty string when there is no entry.
 */
using System;
using System.Windows.Browser;
using System.Collections.Generic;
using System.Windows;

namespace Mellelix.Silverlight.Ixrelix.Insurance.CustomEventArgs
{
    public class KeyPresseventHandler
    {
        #region Key Pressed Constants
        /// <summary>
        /// GetKey returns these names for their keys, so callers can compare its result against
        /// these fields instead of literal text.
        /// </summary>
        public static readonly String BACKSPACE = "BackSpace";
        public static readonly String DELETE = "Delete";
        public static readonly String ENTER = "Enter";
        public static readonly String ESCAPE = "Escape";

        #endregion

        private Dictionary<int, String> keys = new Dictionary<int, string>(); 
        /// <summary>
        /// Shifted entries live at code + 512, clear of the plain codes, which stop at 82.
        /// </summary>
        private readonly int OFFSET_SHIFT = 512;

        public KeyPresseventHandler()
        {
            _CreateDictionary();
        }
        
        /// <summary>
        /// Example: GetKey(21, true) looks up 533 and returns "!". GetKey(4, true) looks up 516,
        /// which has no entry, so it returns "" rather than throwing.
        /// </summary>
        public String GetKey (int key, bool shift)
        {
            int keyToGetOn = key;
            if (shift)
                keyToGetOn += OFFSET_SHIFT;

            if (keys.ContainsKey(keyToGetOn))
                return keys[keyToGetOn];
            else
                return "";

        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each code may be added only once.
        /// </summary>
        private void _CreateDictionary()
        {
            keys.Add(0, "KeyNone");
            keys.Add(1, BACKSPACE);
            keys.Add(2, "\t");
            keys.Add(2+OFFSET_SHIFT, "\t");
            keys.Add(3, ENTER);
            keys.Add(3+OFFSET_SHIFT, "\n");
            keys.Add(4, "Shift");
            keys.Add(5, "Ctrl");
            keys.Add(6, "Alt");
            keys.Add(7, "CapsLock");
            keys.Add(8, ESCAPE);
            keys.Add(9, " ");
            keys.Add(9 + OFFSET_SHIFT, " ");
            keys.Add(10, "PageUp");
            keys.Add(11, "PageDown");
            keys.Add(12, "End");
            keys.Add(13, "Home");
            keys.Add(14, "Left");
            keys.Add(15, "Up");
            keys.Add(16, "Right");
            keys.Add(17, "Down");
            keys.Add(18, DELETE);
            keys.Add(19, "Insert");
            
            keys.Add(20, "0");
            keys.Add(20+OFFSET_SHIFT, ")");
            keys.Add(21, "1");
            keys.Add(21+OFFSET_SHIFT, "!");
            keys.Add(22, "2");
            keys.Add(22+OFFSET_SHIFT, "@");
            keys.Add(23, "3");
            keys.Add(23+OFFSET_SHIFT, "#");
            keys.Add(24, "4");
            keys.Add(24+OFFSET_SHIFT, "$");
            keys.Add(25, "5");
            keys.Add(25+OFFSET_SHIFT, "%");
            keys.Add(26, "6");
            keys.Add(26+OFFSET_SHIFT, "^");
            keys.Add(27, "7");
            keys.Add(27+OFFSET_SHIFT, "&");
            keys.Add(28, "8");
            keys.Add(28+OFFSET_SHIFT, "*");
            keys.Add(29, "9");
            keys.Add(29+OFFSET_SHIFT, "(");

            // Codes 30 to 55 map to letters. Code 30 gives char 97, 'a', and its shifted entry
            // gives char 65, 'A'. Code 55 gives 'z' and 'Z'.
            for (int i = 30; i < 56; i++)
            {
                keys.Add(i, Convert.ToChar(i+67).ToString());
                keys.Add(i + OFFSET_SHIFT, Convert.ToChar(i + 35).ToString());
            }

            // Codes 56 to 67 become F1 to F12, since 56 - 55 = 1; they have no shifted entries.
            for (int i = 56; i < 68; i++)
            {
                keys.Add(i, "F" + (i - 55));
            }

            // Codes 68 to 77 give the digits 0 to 9 with or without shift; for example, 70 gives
            // '0' + 2, which is '2'.
            for (int i = 68; i < 78; i++)
            {
                keys.Add(i, Convert.ToChar('0' + i - 68).ToString());
                keys.Add(i + OFFSET_SHIFT, Convert.ToChar('0' + i - 68).ToString());
            }

            // These symbol keys return the same string whether or not shift is held.
            keys.Add(78, "*");
            keys.Add(78+OFFSET_SHIFT, "*");
            keys.Add(79, "+");
            keys.Add(79+OFFSET_SHIFT, "+");
            keys.Add(80, "-");
            keys.Add(80+OFFSET_SHIFT, "-");
            keys.Add(81, ".");
            keys.Add(81+OFFSET_SHIFT, ".");
            keys.Add(82, "/");
            keys.Add(82+OFFSET_SHIFT, "/");
        }
    } 
}
