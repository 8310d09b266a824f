/*
 * Holds one checking condition chosen by the user and answers, per character, whether it matches.
 * Either a preset (EasyFlag with EasyIndex) or kclass plus range is turned by CheckInit into the
 * private bounds lbound and ubound and the flag inout; Check reads only those, so CheckInit must
 * run after any change to the public fields and before Check. Check classifies the character with
 * KCheckTable and compares the result with the bounds. The colors, disp and TextExp are carried
 * along and are not read by the checking.
 */
using System;
using System.Drawing;
using KCheck;

namespace KChecker
{
    public class KCCondition
    {
        /// <summary>
        /// Class10 through Out match KCheckTable.KClass shifted down by one, which KClassConv
        /// relies on; the values after Out are condition kinds, some of which lbound takes as
        /// markers.
        /// </summary>
        public enum KClass
        {
            Class10=0,
            Class9,
            Class8,
            Class7,
            Class6,
            Class5,
            Class4,
            Class3,
            Class2,
            ClassP1,
            Class1,
            Out,
            Elem,
            Junior,
            Standard,
            NewStandard,
            ForNames,
            Kokuji,
            Jis1,
            Jis2,
            Depend,
            All,
            Custom,
        };

        public enum Disp
        {
            Text,
            HighLight,
            HighLight2,
        };

        public enum Range
        {
            Equal,
            NotEqual,
            Greater,
            Leq,
        };

        public KClass kclass;
        public Range range;
        public Disp disp;

        public int EasyIndex;
        public bool EasyFlag;

        public Color TextColor;
        public Color HighlightColor;

        //チェック範囲
        private KClass lbound;
        private KClass ubound;
        //範囲の方式
        private bool inout;

        public string TextExp;
        public string CustomLetters;

        public KCCondition()
        {
            kclass = KClass.Class10;
            range = Range.Greater;
            disp = Disp.Text;
            EasyFlag = true;
            EasyIndex = 0;
            TextColor = Color.Red;
            HighlightColor = Color.Cyan;
            TextExp = "小学1年までに習う漢字でチェック";
            CustomLetters = "";
        }
        /// <summary>
        /// Copies only the public settings; the derived bounds are not copied, so call CheckInit on
        /// the copy before Check.
        /// </summary>
        public KCCondition(KCCondition src)
        {
            kclass = src.kclass;
            range = src.range;
            disp = src.disp;
            EasyFlag = src.EasyFlag;
            EasyIndex = src.EasyIndex;
            TextColor = src.TextColor;
            HighlightColor = src.HighlightColor;
            TextExp = src.TextExp;
            CustomLetters = src.CustomLetters;
        }

        public void CheckInit()
        {
            if (EasyFlag == true)
            {
                // Cases 0–6 and 10 cover a class up to Out, e.g. index 3 gives Class6..Out, so
                // Check is true for characters outside Class10–Class7; cases 7–9 set only lbound
                // and keep an earlier ubound, which those cases never read; any other index leaves
                // all three values unchanged.
                switch (EasyIndex) //簡易判定はかなり決め打ちで設定している
                { 
                    default:break;
                    case 0:
                        lbound = KClass.Class9;
                        ubound = KClass.Out;
                        inout = true;
                        break;
                    case 1:
                        lbound = KClass.Class8;
                        ubound = KClass.Out;
                        inout = true;
                        break;
                    case 2:
                        lbound = KClass.Class7;
                        ubound = KClass.Out;
                        inout = true;
                        break;
                    case 3:
                        lbound = KClass.Class6;
                        ubound = KClass.Out;
                        inout = true;
                        break;
                    case 4:
                        lbound = KClass.Class5;
                        ubound = KClass.Out;
                        inout = true;
                        break;
                    case 5:
                        lbound = KClass.Class4;
                        ubound = KClass.Out;
                        inout = true;
                        break;
                    case 6:
                        lbound = KClass.ClassP1;
                        ubound = KClass.Out;
                        inout = true;
                        break;
                    case 7:
                        // With inout false, Check is true for characters without the standard
                        // flag.
                        lbound = KClass.NewStandard;
                        inout = false;
                        break;
                    case 8:
                        lbound = KClass.ForNames;
                        inout = false;
                        break;
                    case 9:
                        lbound = KClass.Depend;
                        inout = true;
                        break;
                    case 10:
                        lbound = KClass.Class10;
                        ubound = KClass.Out;
                        inout = true;
                        break;
                }


                return;
            }
            //範囲を決める
            switch (kclass)
            {
                // All becomes the plain range Class10..Out rather than the All marker.
                case KClass.All:
                    lbound = KClass.Class10;
                    ubound = KClass.Out;
                    break;
                case KClass.Depend:
                    lbound = KClass.Depend;
                    break;
                case KClass.Elem:
                    lbound = KClass.Class10;
                    ubound = KClass.Class5;
                    break;
                case KClass.Junior:
                    // For Greater or Leq the range starts at Class10; for Equal or NotEqual it is
                    // Class4..Class2.
                    lbound = range == Range.Greater || range == Range.Leq ? KClass.Class10 : KClass.Class4;
                    ubound = KClass.Class2;
                    break;
                case KClass.ForNames:
                    lbound = KClass.ForNames;
                    break;
                case KClass.Kokuji:
                    lbound = KClass.Kokuji;
                    break;
                case KClass.Jis1:
                    lbound = KClass.Jis1;
                    break;
                case KClass.Jis2:
                    lbound = KClass.Jis2;
                    break;
                case KClass.NewStandard:
                    lbound = KClass.NewStandard;
                    break;
                case KClass.Standard:
                    lbound = KClass.Class10;
                    ubound = KClass.Class2;
                    break;
                case KClass.Custom:
                    lbound = KClass.Custom;
                    break;
                default:
                    // Example: kclass Class7 with Greater gives Class10..Class7 and inout false,
                    // so Check is true for Class6 onward and Out; with Equal the range shrinks to
                    // Class7 alone.
                    lbound = (range == Range.Greater || range == Range.Leq) ? KClass.Class10 : kclass;
                    ubound = kclass;
                    break;
            }
            //判定方式
            switch (range)
            {
                case Range.Equal:
                case Range.Leq:
                    inout = true;
                    break;
                case Range.NotEqual:
                case Range.Greater:
                    inout = false;
                    break;
            }
            return;
        }

        public bool Check(string src, KCheckTable table)
        {
            // Kanji and listed dependent characters are tested against the bounds; everything else
            // goes to the else branch.
            KCheckTable.CharType typ = KCheckTable.GetCharType(src);
            if ((typ == KCheckTable.CharType.Kanji) ||
                (typ == KCheckTable.CharType.DependAndP1) ||
                (typ == KCheckTable.CharType.DependAnd1) ||
                (typ == KCheckTable.CharType.DependAndNames))
            {
                KClass c;
                switch (lbound)
                {
                    case KClass.Depend:
                        // In this branch only the DependAnd types count as dependent, so plain
                        // kanji fail this test.
                        return inout == ((typ == KCheckTable.CharType.Depend) ||
                            (typ == KCheckTable.CharType.DependAndP1) ||
                            (typ == KCheckTable.CharType.DependAnd1) ||
                            (typ == KCheckTable.CharType.DependAndNames));
                    case KClass.All:
                        return inout;
                    case KClass.ForNames: //常用使用可＋人名
                        // Names use is met by the names list, the table flag, or any class from
                        // Class10 to Class2.
                        return inout == ((typ == KCheckTable.CharType.DependAndNames) ||
                            (table.IsForNames(src)) ||
                            (table.GetKClass(src) <= KCheckTable.KClass.Class2));
                    case KClass.NewStandard: //新規格として追加した常用漢字
                        return inout == table.IsStandard(src);
                    case KClass.Kokuji: //国字
                        return inout == table.IsKokuji(src);
                    case KClass.Jis1:
                        return inout == (KCheckTable.GetJisLevel(src) == KCheckTable.JisLevel.Jis1);
                    case KClass.Jis2:
                        return inout == (KCheckTable.GetJisLevel(src) == KCheckTable.JisLevel.Jis2);
                    case KClass.Custom: //ユーザ設定漢字
                        return inout == KCheckTable.FindInDepend(CustomLetters, src);
                    default:
                        // Listed dependent characters take their class from the list type; others
                        // are converted from the table class, e.g. KCheckTable Class8 (3) becomes
                        // Class8 (2) here, then compared with the inclusive bounds.
                        switch (typ)
                        {
                            case KCheckTable.CharType.DependAndP1:
                                c = KClass.ClassP1;
                                break;
                            case KCheckTable.CharType.DependAnd1:
                                c = KClass.Class1;
                                break;
                            default:
                                c = KClassConv(table.GetKClass(src));
                                break;
                        }
                        return inout == (c >= lbound && c <= ubound);
                }
            }
            else
            {
                // Control characters and the full-width space never match, whatever the condition.
                if (typ == KCheckTable.CharType.Ctrl) return false;
                switch (lbound)
                {
                    case KClass.Depend:
                        // Here Depend means a dependent character found in none of the lists.
                        return inout == (typ == KCheckTable.CharType.Depend);
                    case KClass.ForNames: //ひらがな・カタカナ
                        return inout == KCheckTable.IsForNamesKana(src);
                    case KClass.Custom: //ユーザ設定漢字
                        // True only when inout is set and the character appears in CustomLetters.
                        return inout && KCheckTable.FindInDepend(CustomLetters, src);
                    default:
                        // Kana, symbols and other non-kanji types match no class range.
                        return false;
                }
            }
        }

        private KClass KClassConv(KCheckTable.KClass src)
        {
            // Subtracting one aligns the two enums; KCheckTable None would become -1, but
            // GetKClass never returns None.
            return (KClass)((int)src - 1);
        }
    }
}
