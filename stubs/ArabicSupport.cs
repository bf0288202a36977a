// Stand-in for the ArabicSupport plug-in (ArabicSupport.ArabicFixer): shapes Arabic letters into
// their joined presentation forms (isolated, final, initial, medial; lam-alef ligatures) and orders
// the text for left-to-right display. Text with no Arabic letter is returned as it is.
using System;
using System.Linq;
using System.Text;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        // Forms per letter from U+0621 to U+064A (0: not a letter here); each letter's isolated form
        // follows the previous letter's forms from U+FE80 on.
        const string FormCounts = "12222424244444222244444444000000" + "4444444224";

        public static string Fix(string text)
        {
            if (!text.Any(IsArabic)) return text;
            return string.Join("\n", text.Split('\n').Select(FixLine));
        }

        static bool IsArabic(char c) { return Forms(c) > 0 || c == '\u0640'; }

        static int Forms(char c)
        {
            int i = c - '\u0621';
            return i >= 0 && i < FormCounts.Length ? FormCounts[i] - '0' : 0;
        }

        static char IsolatedForm(char c)
        {
            int code = 0xFE80;
            for (int i = 0; i < c - '\u0621'; i++) code += FormCounts[i] - '0';
            return (char)code;
        }

        static bool JoinsNext(char c) { return Forms(c) == 4 || c == '\u0640'; }
        static bool JoinsPrevious(char c) { return Forms(c) >= 2 || c == '\u0640'; }
        static bool IsMark(char c) { return c >= '\u064B' && c <= '\u065F'; }

        static char Neighbour(string line, int i, int step)
        {
            for (i += step; i >= 0 && i < line.Length; i += step)
                if (!IsMark(line[i])) return line[i];
            return ' ';
        }

        static string FixLine(string line)
        {
            var shaped = new StringBuilder();
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                char before = Neighbour(line, i, -1), after = Neighbour(line, i, 1);
                bool joinsBefore = JoinsNext(before) && JoinsPrevious(c);
                int alef = "\u0622\u0623\u0625\u0627".IndexOf(after);
                if (c == '\u0644' && alef >= 0)
                {
                    shaped.Append((char)(0xFEF5 + alef * 2 + (joinsBefore ? 1 : 0)));
                    i = line.IndexOf(after, i + 1);
                    continue;
                }
                if (Forms(c) < 2)
                {
                    shaped.Append(Forms(c) == 1 ? IsolatedForm(c) : c);
                    continue;
                }
                bool joinsAfter = JoinsNext(c) && JoinsPrevious(after);
                int form = joinsBefore ? (joinsAfter ? 3 : 1) : (joinsAfter ? 2 : 0);
                shaped.Append((char)(IsolatedForm(c) + form));
            }
            return Reorder(shaped.ToString());
        }

        // Reverses the line for left-to-right display, keeping runs of Latin letters and digits in
        // their own order.
        static string Reorder(string line)
        {
            var reversed = new string(line.Reverse().ToArray());
            var result = new StringBuilder();
            for (int i = 0; i < reversed.Length;)
            {
                int j = i;
                while (j < reversed.Length && IsLeftToRight(reversed[j])) j++;
                if (j == i)
                {
                    result.Append(reversed[i++]);
                    continue;
                }
                result.Append(reversed.Substring(i, j - i).Reverse().ToArray());
                i = j;
            }
            return result.ToString();
        }

        static bool IsLeftToRight(char c) { return char.IsLetterOrDigit(c) && c < '\u0590'; }
    }
}
