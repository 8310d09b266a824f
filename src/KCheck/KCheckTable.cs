/*
 * Classifies the first character of a string for kanji checking by encoding it to Shift-JIS (code
 * page 932) and deriving its character type, JIS level and exam class from those bytes. Kanji of
 * JIS levels 1 and 2 are looked up in a byte table indexed by lead and trail byte. Characters
 * outside that table, or that code page 932 cannot encode, are answered from dependent-character
 * lists decoded from UTF-8 resources. LoadTable must run before the instance lookups, or every
 * table entry stays zero and reads as Out.
 */
using System;
using System.Text;
using System.Globalization;

namespace KCheck
{
    public class KCheckTable
    {
        /// <summary>
        /// Declaration order matters: callers compare values with &lt;= and KCCondition converts
        /// them by subtracting one, so Class10 through Out must stay in this order right after
        /// None.
        /// </summary>
        public enum KClass
        {
            None = 0,
            Class10,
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
            NaK,
        };
        /// <summary>
        /// Result of GetCharType; the DependAnd values are Depend characters found in the P1, class
        /// 1 or names list, checked in that order.
        /// </summary>
        public enum CharType
        {
            Null = 0,
            Kanji,
            Ctrl,
            NaK,
            Depend,
            DependAndP1,
            DependAnd1,
            DependAndNames,
        };
        public enum JisLevel
        {
            None = 0,
            Jis1,
            Jis2,
            Jis3,
            Jis4,
            Nak,
            DependNak,    //　JIS X 0208附属のJIS X 0212、JIS X 0213第3面への参照を含むもの
            Reserved,     //  外字・外字拡張のための予約領域。文字コードは定めないもの、とされていた。
        };
        /// <summary>
        /// Rows: lead bytes 0x88–0x9F map to rows 0–23 and 0xE0 onward to rows from 24; for JIS
        /// levels 1 and 2 the highest lead byte, 0xEA, lands on row 34, the last of 35.
        /// </summary>
        protected const int upperMax = 35;    //上位バイト FE=127まで(SJIS実用上EFまで、KCは87まで使用)
        /// <summary>
        /// Columns are the trail byte minus 0x40, so trail 0x40 is column 0 and 0xFC is column 188,
        /// the last of 189.
        /// </summary>
        protected const int lowerMax = 189;   //下位バイト FD=253まで(FE以上は多バイト文字に使用)

        /// <summary>
        /// Each entry keeps the class in its low four bits plus the flag bits tested by IsStandard,
        /// IsForNames and IsKokuji; an all-zero entry is reported as Out by GetKClass.
        /// </summary>
        protected byte[,] table = new byte[upperMax, lowerMax];
        public KCheckTable()
        {
            int upper, lower;
            //定義ファイルのロードはたよりにせず、初期化しておく
            for (lower = 0; lower < lowerMax; lower++)
            {
                for (upper = 0; upper < upperMax; upper++)
                {
                    table[upper, lower] = 0;
                }
            }
        }

        /// <summary>
        /// Sentinels that GetFromTable returns instead of a table byte; a table entry equal to
        /// either value would be read as the sentinel.
        /// </summary>
        private const byte dataNak = 0xFE;
        private const byte dataDepend = 0xFF;
        
        //入力の最初の１文字をShift-JISにコードしてbyte配列にして返す。
        protected static byte[] K2SJis(string src)
        {
            // An empty string yields null, which callers take as no character.
            if (src == "") return null;
            // Takes one text element, so a surrogate pair or combining sequence is encoded as a
            // unit rather than only its first UTF-16 code unit.
            string str = StringInfo.GetNextTextElement(src);
            byte[] bytes;
            try
            {
                bytes = Encoding.GetEncoding(932).GetBytes(str);
            }
            catch (ArgumentException) //Monoのコードページ932はサロゲートペアで例外を投げる
            {
                bytes = new byte[] { (byte)'?' };
            }
            // Code page 932 substitutes '?' for characters it cannot encode; a real '?' input is
            // kept, anything else becomes the single byte dataDepend, which GetCharType and
            // GetFromTable treat as a dependent character.
            if ((bytes[0] == (byte)'?') && (str != "?")) //?に変換できない場合 
            {
                bytes = new byte[1];
                bytes[0] = dataDepend;
            }
            return bytes;
        }

        //入力の先頭１文字から表の座標を計算する。
        //外字・文字コードとしても不適切な場合は表の範囲外を返す。
        protected static bool GetTableIndex(string src, out byte upper, out byte lower)
        {
            // Returns false with both outputs 0xFF for null, single-byte results and lead bytes
            // outside the two ranges; e.g. lead 0xE3 gives row 3 + 24 = 27 and trail 0x9F gives
            // column 95.
            byte[] bytes = K2SJis(src);
            upper = 0xff;
            lower = 0xff;
            if ((bytes == null) || (bytes.Length < 2)) return false;

            if (bytes[0] >= 0x88 && bytes[0] <= 0x9f) //漢字1面上
            {
                upper = (byte)(bytes[0] - 0x88);
            }
            else if (bytes[0] >= 0xe0 && bytes[0] <= 0xec) //漢字1面下
            {
                upper = (byte)(bytes[0] - 0xe0 + 0x18);
            }
            else //文字コードとしても不適切な場合
            {
                upper = 0xff;
            }
            if (upper != 0xff)
            {
                lower = (byte)(bytes[1] - 0x40);
                return true;
            }
            return false;
        }

        //表から判定データを取得する。
        private byte GetFromTable(string src)
        {
            // Null and unencodable input are settled from the bytes alone; GetCharType then
            // re-encodes the same string to decide whether the table applies.
            byte[] bytes = K2SJis(src);
            if (bytes == null) return dataNak;
            if ((bytes.Length == 1) && (bytes[0] == dataDepend)) return dataDepend;
            if (bytes.Length < 2) return dataNak;
            //表に登録されていない区点のデータは要チェック＝nak
            CharType typ = GetCharType(src); //仮名漢字・依存文字のみ表を調べる
            // Only kanji and dependent characters found in a list go on; kana, symbols, Ctrl and
            // unlisted Depend characters all report dataNak.
            if ((typ != CharType.Kanji) && (typ != CharType.DependAnd1) &&
                (typ != CharType.DependAndP1) && (typ != CharType.DependAndNames)) return dataNak;

            byte upper = 0xff;
            byte lower = 0xff;
            JisLevel jis = GetJisLevel(bytes); //念のために
            // Only JIS level 1 and 2 codes are indexed; other kanji-typed codes fall through to
            // dataDepend, so callers look them up in the dependent-character lists.
            if ((jis == JisLevel.Jis1) || (jis == JisLevel.Jis2))
            {
                if ((bytes[0] >= 0x88) && (bytes[0] <= 0x9f)) //上
                {
                    upper = (byte)(bytes[0] - 0x88);
                }
                else if ((bytes[0] >= 0xe0) && (bytes[0] <= 0xec)) //下
                {
                    upper = (byte)(bytes[0] - 0xe0 + 0x18);
                }
                if (upper != 0xff)
                {
                    lower = (byte)(bytes[1] - 0x40);
                    // JIS level 1 and 2 codes never exceed lead 0xEA and trail 0xFC, which keeps
                    // this index inside the 35 by 189 table.
                    return table[upper, lower];
                }
            }


            return dataDepend;
        }


        //依存文字が属する級は字毎に決まっているのではない。６級に属する文字も使用場面によっては１級になる。
        //１文字づつ 入力文字列の最初から調べて、一致したら用いればよい。
        //Class10は常用漢字の１年生配当、準1は表外漢字、それ以下は数字９を用いた。１１は表外でロマ数、１２は対象外。

        public static bool FindInDepend(string src, string value)
        {
            while (src != "")
            {
                // Walks src one text element at a time, advancing one UTF-16 unit when the element
                // is a single char and two otherwise, so it assumes each element is at most a
                // surrogate pair; value must match one whole element exactly.
                string str = StringInfo.GetNextTextElement(src);
                if (str == value) return true;
                if (str == src.Substring(0, 1))
                {
                    src = src.Substring(1);
                }
                else
                {
                    src = src.Substring(2);
                }
            }
            return false;
        }

        //依存文字の級を調べる
        private static KClass CheckDepend(string src)
        {
            // The P1 list is searched first, so a character in both lists is reported as ClassP1;
            // both lists are searched on every call.
            if (FindInDepend(CharsP1Depend, src)) return KClass.ClassP1;
            if (FindInDepend(Chars1Depend, src)) return KClass.Class1;
            return KClass.Out;
        }

        //入力の先頭１文字の種類を返す。依存文字は級・人名用を調べる。
        public static CharType GetCharType(string src)
        {
            // The byte-level type comes first; only Depend is refined by list membership, and the
            // names list is consulted only when neither class list holds the character.
            CharType typ = GetCharType(K2SJis(src));
            if (typ == CharType.Depend)
            {
                switch (CheckDepend(src))
                {
                    case KClass.ClassP1:
                        typ = CharType.DependAndP1;
                        break;
                    case KClass.Class1:
                        typ = CharType.DependAnd1;
                        break;
                    default:
                        if (FindInDepend(CharsNamesDepend, src)) typ = CharType.DependAndNames;
                        break;
                }
            }
            return typ;
        }

        private static CharType GetCharType(byte[] sjis)
        {
            if (sjis == null) return CharType.Null;
            // Catches the dataDepend marker from K2SJis before the length test.
            if (sjis[0] == dataDepend) return CharType.Depend;
            if (sjis.Length < 2)
            {
                // Single bytes from 0x7F upward count as Depend, control bytes and the space as
                // Ctrl, and the rest of ASCII as NaK.
                if (sjis[0] >= 0x7f) return CharType.Depend;
                if (sjis[0] <= 0x20) return CharType.Ctrl;
                return CharType.NaK;
            }
            JisLevel jis = GetJisLevel(sjis);
            if ((jis == JisLevel.Jis1) || (jis == JisLevel.Jis2)) return CharType.Kanji;
            // JIS levels 3 and 4, DependNak and Reserved codes are all treated as dependent
            // characters.
            if ((jis == JisLevel.Jis3) || (jis == JisLevel.Jis4) ||
                (jis == JisLevel.DependNak) || (jis == JisLevel.Reserved)) return CharType.Depend;
            if ((sjis[0] == 0x81) && (sjis[1] == 0x40)) return CharType.Ctrl; //全角スペース
            return CharType.NaK;
        }

        //表のデータ 下位4ビットが級
        public KClass GetKClass(string src)
        {
            // Dependent characters get ClassP1, Class1 or Out from the lists; table bytes keep
            // their low four bits, so 0x23 gives 3 = Class8, and a bare flag byte such as 0x20
            // gives None, reported as Out.
            byte data = GetFromTable(src);
            switch (data)
            {
                case dataNak:
                    return KClass.NaK;
                case dataDepend:
                    return CheckDepend(src);
                default:
                    KClass k = (KClass)(data & 0x0f);
                    if (k == KClass.None) k = KClass.Out;
                    return k;
            }
        }

        //表のデータ 0x10が新常用
        public bool IsStandard(string src)
        {
            // Dependent characters are never standard, whatever list they are in.
            byte data = GetFromTable(src);
            switch (data)
            {
                case dataNak:
                case dataDepend:
                    return false;
                default:
                    return (data & 0x10) != 0;
            }
        }

        //表のデータ 0x20が人名用
        public bool IsForNames(string src)
        {
            byte data = GetFromTable(src);
            switch (data)
            {
                case dataNak:
                    return false;
                case dataDepend:
                    // Dependent characters are answered from the names list instead of flag bits.
                    return FindInDepend(CharsNamesDepend, src);
                default:
                    return (data & 0x20) != 0;
            }
        }

        public static bool IsForNamesKana(string src)
        {
            // Substring search over the fixed kana list; a single-character src is found when it
            // is one of the listed kana or marks.
            return CharsNamesKana.IndexOf(src) >= 0;
        }

        //表のデータ 0x40が国字
        public bool IsKokuji(string src)
        {
            byte data = GetFromTable(src);
            switch (data)
            {
                case dataNak:
                    return false;
                case dataDepend:
                    // Dependent characters are answered from the kokuji list.
                    return FindInDepend(CharsKokujiDepend, src);
                default:
                    return (data & 0x40) != 0;
            }
        }

        public static JisLevel GetJisLevel(string src)
        {
            return GetJisLevel(K2SJis(src));
        }

        protected static JisLevel GetJisLevel(byte[] sjis)
        {
            // Rejects anything that is not a double-byte Shift-JIS pair: lead bytes outside
            // 0x81–0x9F and 0xE0–0xFC, and trail bytes below 0x40, equal to 0x7F or above 0xFC.
            if ((sjis == null) || (sjis.Length < 2)) return JisLevel.None;
            if ((sjis[0] < 0x81) || ((sjis[0] >= 0xa0) && (sjis[0] < 0xe0)) || (sjis[0] > 0xfc) ||
                (sjis[1] < 0x40) || (sjis[1] == 0x7f) || (sjis[1] >= 0xfd)) return JisLevel.None;

            // Joins the pair into one number, e.g. lead 0x88 and trail 0x9F give 0x889F, the first
            // Jis1 code; ranges are tested in order and the first hit wins.
            int code = sjis[0] * 256 + sjis[1];
            if ((code >= 0x889f) && (code <= 0x9872)) return JisLevel.Jis1;
            if ((code >= 0x989f) && (code <= 0xeaa4)) return JisLevel.Jis2;
            if ((code >= 0x879f) && (code <= 0x889e)) return JisLevel.Jis3;
            if ((code >= 0x9873) && (code <= 0x989e)) return JisLevel.Jis3;
            if ((code >= 0xeaa5) && (code <= 0xeffc)) return JisLevel.Jis3;
            if ((code >= 0xf040) && (code <= 0xfcf4)) return JisLevel.Jis4;
            // Codes in no level range are tested against the Reserved and then the DependNak
            // lists; anything left, such as 0x82A0, is Nak.
            if (((code >= 0x82fa) && (code <= 0x82fc)) ||
                ((code >= 0x84dd) && (code <= 0x84e4)) ||
                ((code >= 0x84fb) && (code <= 0x84fc)) ||
                ((code >= 0x86f2) && (code <= 0x86fa)) ||
                ((code >= 0x8777) && (code <= 0x877d)) ||
                ((code >= 0x8790) && (code <= 0x8792)) ||
                ((code >= 0x8794) && (code <= 0x8797)) ||
                ((code >= 0x879a) && (code <= 0x879c))) return JisLevel.Reserved;
            if (((code >= 0x81ad) && (code <= 0x81b7)) ||
                ((code >= 0x81c0) && (code <= 0x81c7)) ||
                ((code >= 0x81cf) && (code <= 0x81d9)) ||
                ((code >= 0x81e9) && (code <= 0x81ef)) ||
                ((code >= 0x8240) && (code <= 0x824e)) ||
                ((code >= 0x8259) && (code <= 0x825f)) ||
                ((code >= 0x827a) && (code <= 0x8280)) ||
                ((code >= 0x829b) && (code <= 0x829e)) ||
                ((code >= 0x82f2) && (code <= 0x82f9)) ||
                ((code >= 0x8397) && (code <= 0x839e)) ||
                ((code >= 0x83b7) && (code <= 0x83be)) ||
                ((code >= 0x83d7) && (code <= 0x83fc)) ||
                ((code >= 0x8461) && (code <= 0x846f)) ||
                ((code >= 0x8492) && (code <= 0x849e)) ||
                ((code >= 0x84bf) && (code <= 0x86fc)) ||
                ((code >= 0x8740) && (code <= 0x879e))) return JisLevel.DependNak;
            return JisLevel.Nak;
        }

        /// <summary>
        /// Out and every other value, including None and NaK, read as 対象外.
        /// </summary>
        public static string KClassString(KClass k)
        {
            switch (k)
            {
                case KClass.Class10: return "10級(小1)";
                case KClass.Class9: return "9級(小2)";
                case KClass.Class8: return "8級(小3)";
                case KClass.Class7: return "7級(小4)";
                case KClass.Class6: return "6級(小5)";
                case KClass.Class5: return "5級(小6)";
                case KClass.Class4: return "4級";
                case KClass.Class3: return "3級";
                case KClass.Class2: return "2級";
                case KClass.ClassP1: return "準1級";
                case KClass.Class1: return "1級";
                case KClass.Out: return "対象外";
                default: return "対象外";
            }
        }

        /// <summary>
        /// Only levels 1 and 2 have a label; all others give an empty string.
        /// </summary>
        public static string JisLevelString(JisLevel jis)
        {
            switch (jis)
            {
                case JisLevel.Jis1: return "JIS第1水準";
                case JisLevel.Jis2: return "JIS第2水準";
                default: return "";
            }
        }

        public string StandardString(string src)
        {
            // True for Class10 through Class2 in enum order, since GetKClass never returns None
            // and Out and NaK sort above Class2; the result is 常用 (with 削除候補 when the flag is
            // clear), 新常用 for flagged characters outside those classes, else empty.
            bool current = GetKClass(src) <= KClass.Class2;
            bool standard = IsStandard(src);
            string str = "";
            if (current)
            {
                str = "常用";
                if (!standard) str += "(削除候補)";
            }
            else if (standard)
            {
                str = "新常用";
            }
            return str;
        }

        //リソースから表を読み込む
        public void LoadTable()
        {
            int upper, lower;
            // Read row by row with upper as the outer loop, so the resource must hold at least 35
            // × 189 = 6615 bytes in that order; a shorter array throws partway, leaving the
            // earlier rows filled.
            byte[] data = KChecker.Properties.Resources.TableFile;
            int index = 0;
            for (upper = 0; upper < upperMax; upper++)
            {
                for (lower = 0; lower < lowerMax; lower++)
                {
                    table[upper, lower] = data[index++];
                }
            }
        }

        /// <summary>
        /// The lists are decoded once, at type initialization, and searched element by element with
        /// FindInDepend.
        /// </summary>
        private static string CharsP1Depend = Encoding.UTF8.GetString(KChecker.Properties.Resources.ClassP1Depend);

        private static string Chars1Depend = Encoding.UTF8.GetString(KChecker.Properties.Resources.Class1Depend);

        private static string CharsNamesDepend = Encoding.UTF8.GetString(KChecker.Properties.Resources.NamesDepend);

        private static string CharsKokujiDepend = Encoding.UTF8.GetString(KChecker.Properties.Resources.KokujiDepend);

        private static string CharsNamesKana = "あいうえおかきくけこさしすせそたちつてとなにぬねのはひふへほまみむめもやゆよらりるれろわゐゑをんぁぃぅぇぉっゃゅょゎがぎぐげござじずぜぞだぢづでどばびぶべぼぱぴぷぺぽアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワヰヱヲンァィゥェォッャュョヮガギグゲゴザジズゼゾダヂヅデドバビブベボパピプペポヴヵヶー々ゝゞ";
    }
}
