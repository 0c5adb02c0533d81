// The game's Farsi text helper: the engine's Text draws characters left to right, one glyph each,
// so Farsi typed in reading order must be turned into joined letter forms (the presentation forms)
// and laid out right to left before it is shown. The Farsi strings written straight into the
// game's code are already in that display form; faConvert makes the same form from plain Farsi.
// Text without Arabic-script letters is returned unchanged.
using System.Collections.Generic;
using System.Text;

public static class Fa
{
    // For each letter: the code of its isolated form, and whether it joins the letter after it.
    // The other forms follow the isolated one: final (+1), and for joining letters initial (+2)
    // and medial (+3).
    private struct LetterForms
    {
        public readonly char isolated;
        public readonly bool joinsNext;

        public LetterForms(int isolated, bool joinsNext)
        {
            this.isolated = (char)isolated;
            this.joinsNext = joinsNext;
        }
    }

    private static readonly Dictionary<char, LetterForms> letters = new Dictionary<char, LetterForms>
    {
        { '\u0621', new LetterForms(0xFE80, false) }, // hamza (joins neither side)
        { '\u0622', new LetterForms(0xFE81, false) }, // alef with madda
        { '\u0623', new LetterForms(0xFE83, false) }, // alef with hamza above
        { '\u0624', new LetterForms(0xFE85, false) }, // waw with hamza
        { '\u0625', new LetterForms(0xFE87, false) }, // alef with hamza below
        { '\u0626', new LetterForms(0xFE89, true) },  // yeh with hamza
        { '\u0627', new LetterForms(0xFE8D, false) }, // alef
        { '\u0628', new LetterForms(0xFE8F, true) },  // beh
        { '\u0629', new LetterForms(0xFE93, false) }, // teh marbuta
        { '\u062A', new LetterForms(0xFE95, true) },  // teh
        { '\u062B', new LetterForms(0xFE99, true) },  // theh
        { '\u062C', new LetterForms(0xFE9D, true) },  // jeem
        { '\u062D', new LetterForms(0xFEA1, true) },  // hah
        { '\u062E', new LetterForms(0xFEA5, true) },  // khah
        { '\u062F', new LetterForms(0xFEA9, false) }, // dal
        { '\u0630', new LetterForms(0xFEAB, false) }, // thal
        { '\u0631', new LetterForms(0xFEAD, false) }, // reh
        { '\u0632', new LetterForms(0xFEAF, false) }, // zain
        { '\u0633', new LetterForms(0xFEB1, true) },  // seen
        { '\u0634', new LetterForms(0xFEB5, true) },  // sheen
        { '\u0635', new LetterForms(0xFEB9, true) },  // sad
        { '\u0636', new LetterForms(0xFEBD, true) },  // dad
        { '\u0637', new LetterForms(0xFEC1, true) },  // tah
        { '\u0638', new LetterForms(0xFEC5, true) },  // zah
        { '\u0639', new LetterForms(0xFEC9, true) },  // ain
        { '\u063A', new LetterForms(0xFECD, true) },  // ghain
        { '\u0641', new LetterForms(0xFED1, true) },  // feh
        { '\u0642', new LetterForms(0xFED5, true) },  // qaf
        { '\u0643', new LetterForms(0xFED9, true) },  // arabic kaf
        { '\u0644', new LetterForms(0xFEDD, true) },  // lam
        { '\u0645', new LetterForms(0xFEE1, true) },  // meem
        { '\u0646', new LetterForms(0xFEE5, true) },  // noon
        { '\u0647', new LetterForms(0xFEE9, true) },  // heh
        { '\u0648', new LetterForms(0xFEED, false) }, // waw
        { '\u0649', new LetterForms(0xFEEF, false) }, // alef maksura
        { '\u064A', new LetterForms(0xFEF1, true) },  // arabic yeh
        { '\u067E', new LetterForms(0xFB56, true) },  // peh
        { '\u0686', new LetterForms(0xFB7A, true) },  // tcheh
        { '\u0698', new LetterForms(0xFB8A, false) }, // jeh
        { '\u06A9', new LetterForms(0xFB8E, true) },  // keheh (Farsi kaf)
        { '\u06AF', new LetterForms(0xFB92, true) },  // gaf
        { '\u06CC', new LetterForms(0xFBFC, true) },  // Farsi yeh
    };

    // Lam followed by one of these alefs is drawn as one glyph (isolated form; final is +1).
    private static readonly Dictionary<char, char> lamAlef = new Dictionary<char, char>
    {
        { '\u0622', '\uFEF5' },
        { '\u0623', '\uFEF7' },
        { '\u0625', '\uFEF9' },
        { '\u0627', '\uFEFB' },
    };

    private const char Lam = '\u0644';
    private const char ZeroWidthNonJoiner = '\u200C';

    public static string faConvert(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return text;
        }

        string[] lines = text.Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            lines[i] = ConvertLine(lines[i]);
        }
        return string.Join("\n", lines);
    }

    private static string ConvertLine(string line)
    {
        bool hasFarsi = false;
        foreach (char c in line)
        {
            if (letters.ContainsKey(c))
            {
                hasFarsi = true;
                break;
            }
        }
        if (!hasFarsi)
        {
            return line;
        }
        return ToVisualOrder(Shape(line));
    }

    /// <summary>
    /// Replaces each letter by the form its neighbours call for, still in reading order.
    /// </summary>
    private static string Shape(string line)
    {
        StringBuilder shaped = new StringBuilder(line.Length);
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            if (c == ZeroWidthNonJoiner)
            {
                // It only keeps letters apart; the letters around it already see a non-letter.
                continue;
            }
            LetterForms forms;
            if (!letters.TryGetValue(c, out forms))
            {
                shaped.Append(c);
                continue;
            }

            bool joinedFromBefore = i > 0 && letters.TryGetValue(line[i - 1], out LetterForms before) && before.joinsNext;

            if (c == Lam && i + 1 < line.Length && lamAlef.TryGetValue(line[i + 1], out char ligature))
            {
                shaped.Append(joinedFromBefore ? (char)(ligature + 1) : ligature);
                i++;
                continue;
            }

            bool joinedToAfter = forms.joinsNext && i + 1 < line.Length && letters.ContainsKey(line[i + 1])
                && line[i + 1] != '\u0621';

            int offset;
            if (joinedFromBefore && joinedToAfter)
            {
                offset = 3;
            }
            else if (joinedToAfter)
            {
                offset = 2;
            }
            else if (joinedFromBefore)
            {
                offset = 1;
            }
            else
            {
                offset = 0;
            }
            shaped.Append((char)(forms.isolated + offset));
        }
        return shaped.ToString();
    }

    /// <summary>
    /// Lays a right-to-left line out left to right: the order of the pieces is reversed and so are
    /// the characters of the Farsi pieces, while runs of Latin letters and digits keep their order.
    /// </summary>
    private static string ToVisualOrder(string line)
    {
        List<string> runs = new List<string>();
        int i = 0;
        while (i < line.Length)
        {
            int start = i;
            if (IsLeftToRight(line[i]))
            {
                // A left-to-right run takes in spaces and signs only when more of it follows.
                int end = i + 1;
                int j = i + 1;
                while (j < line.Length && !IsRightToLeft(line[j]))
                {
                    if (IsLeftToRight(line[j]))
                    {
                        end = j + 1;
                    }
                    j++;
                }
                runs.Add(line.Substring(start, end - start));
                i = end;
            }
            else
            {
                StringBuilder reversed = new StringBuilder();
                while (i < line.Length && !IsLeftToRight(line[i]))
                {
                    reversed.Insert(0, Mirror(line[i]));
                    i++;
                }
                runs.Add(reversed.ToString());
            }
        }

        StringBuilder visual = new StringBuilder(line.Length);
        for (int r = runs.Count - 1; r >= 0; r--)
        {
            visual.Append(runs[r]);
        }
        return visual.ToString();
    }

    private static bool IsRightToLeft(char c)
    {
        return (c >= '\u0600' && c <= '\u06FF' && !IsDigit(c))
            || (c >= '\uFB50' && c <= '\uFDFF')
            || (c >= '\uFE70' && c <= '\uFEFF');
    }

    private static bool IsLeftToRight(char c)
    {
        return IsDigit(c) || (char.IsLetter(c) && !IsRightToLeft(c));
    }

    private static bool IsDigit(char c)
    {
        return (c >= '0' && c <= '9') || (c >= '\u06F0' && c <= '\u06F9') || (c >= '\u0660' && c <= '\u0669');
    }

    private static char Mirror(char c)
    {
        switch (c)
        {
            case '(': return ')';
            case ')': return '(';
            case '[': return ']';
            case ']': return '[';
            case '{': return '}';
            case '}': return '{';
            case '<': return '>';
            case '>': return '<';
            default: return c;
        }
    }
}
