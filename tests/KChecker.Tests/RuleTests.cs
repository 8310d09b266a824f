/*
 * Checks that a loaded KCheckTable reports each character's grade, standard status, names-use,
 * kokuji and JIS level, that KCCondition marks the expected characters of sample texts under easy
 * presets and expert settings, and that KCConfig.Load falls back to its defaults. Marked is the
 * common path: it loads a new table, calls CheckInit on the prepared condition, then asks Check
 * about one character at a time.
 */
using System.Drawing;
using System.IO;
using KCheck;
using KChecker;
using Xunit;

namespace KChecker.Tests
{
    /// <summary>
    /// The kanji table as LoadTable reads it, and the rules of the check conditions and settings.
    /// </summary>
    public class RuleTests
    {
        // 10級 to 1級 in order, a dependent 準1級 and 人名用 character, kana, full-width Latin,
        // half-width katakana, and control characters and spaces.
        private const string Sample = "一万丁不久並丈乏亜丑丐俠あＡｱ\n 　";

        /// <summary>
        /// Each call builds and loads a new table, so no test shares table state with another.
        /// </summary>
        private static KCheckTable LoadedTable()
        {
            KCheckTable table = new KCheckTable();
            table.LoadTable();
            return table;
        }

        /// <summary>
        /// Returns the characters of text, in their original order, for which cond.Check is true,
        /// keeping duplicates; with EasyIndex 9 on Sample only 俠 and ｱ pass, giving "俠ｱ".
        /// </summary>
        private static string Marked(KCCondition cond, string text)
        {
            KCheckTable table = LoadedTable();
            // Called once, after the caller has set EasyIndex or the expert fields and before the
            // first Check.
            cond.CheckInit();
            string marked = "";
            foreach (char c in text)
                if (cond.Check(c.ToString(), table)) marked += c;
            // The loop walks UTF-16 chars, so a character outside the BMP would reach Check as two
            // separate halves; every sample character here is a single char.
            return marked;
        }

        [Fact]
        public void Table_GivesGradeStandardNamesKokujiAndJisLevel()
        {
            KCheckTable table = LoadedTable();
            Assert.Equal(KCheckTable.KClass.Class10, table.GetKClass("一"));
            Assert.Equal(KCheckTable.KClass.Class4, table.GetKClass("込"));
            Assert.Equal(KCheckTable.KClass.Class2, table.GetKClass("亜"));
            Assert.Equal(KCheckTable.KClass.ClassP1, table.GetKClass("榊"));
            Assert.Equal(KCheckTable.KClass.Class1, table.GetKClass("凜"));
            Assert.True(table.IsStandard("込"));
            Assert.False(table.IsStandard("榊"));
            Assert.True(table.IsForNames("凜"));
            Assert.False(table.IsForNames("込"));
            Assert.True(table.IsKokuji("込"));
            Assert.False(table.IsKokuji("一"));
            // A standard character gives "常用" and a non-standard one gives the empty string.
            Assert.Equal("常用", table.StandardString("一"));
            Assert.Equal("", table.StandardString("榊"));
            // GetJisLevel and GetCharType are static and called without the loaded table, unlike
            // the grade and status lookups.
            Assert.Equal(KCheckTable.JisLevel.Jis1, KCheckTable.GetJisLevel("一"));
            Assert.Equal(KCheckTable.JisLevel.Jis2, KCheckTable.GetJisLevel("凜"));
        }

        [Fact]
        public void Table_DependentCharactersComeFromTheirLists()
        {
            KCheckTable table = LoadedTable();
            // A dependent character still carries its grade and names-use status from the table.
            Assert.Equal(KCheckTable.CharType.DependAndP1, KCheckTable.GetCharType("俠"));
            Assert.Equal(KCheckTable.KClass.ClassP1, table.GetKClass("俠"));
            Assert.True(table.IsForNames("俠"));
            Assert.Equal(KCheckTable.CharType.DependAnd1, KCheckTable.GetCharType("挘"));
            Assert.Equal(KCheckTable.KClass.Class1, table.GetKClass("挘"));
            Assert.True(table.IsKokuji("挘"));
            Assert.Equal(KCheckTable.CharType.Depend, KCheckTable.GetCharType("乄"));
            Assert.True(table.IsKokuji("乄"));
        }

        [Fact]
        public void Table_JisLevelAndCharTypeOfOtherCharacters()
        {
            Assert.Equal(KCheckTable.JisLevel.Jis3, KCheckTable.GetJisLevel("ⅰ"));
            Assert.Equal(KCheckTable.JisLevel.Jis4, KCheckTable.GetJisLevel("\uE000"));
            Assert.Equal(KCheckTable.JisLevel.Reserved, KCheckTable.GetJisLevel("∵"));
            Assert.Equal(KCheckTable.JisLevel.DependNak, KCheckTable.GetJisLevel("①"));
            Assert.Equal(KCheckTable.JisLevel.Nak, KCheckTable.GetJisLevel("あ"));
            Assert.Equal(KCheckTable.JisLevel.None, KCheckTable.GetJisLevel("a"));
            Assert.Equal(KCheckTable.CharType.Depend, KCheckTable.GetCharType("ⅰ"));
            Assert.Equal(KCheckTable.CharType.Depend, KCheckTable.GetCharType("①"));
            Assert.Equal(KCheckTable.CharType.Depend, KCheckTable.GetCharType("ｱ"));
            Assert.Equal(KCheckTable.CharType.NaK, KCheckTable.GetCharType("あ"));
            Assert.Equal(KCheckTable.CharType.NaK, KCheckTable.GetCharType("a"));
            Assert.Equal(KCheckTable.CharType.Ctrl, KCheckTable.GetCharType("\n"));
            // The full-width space counts as Ctrl like "\n", and the empty string gives Null.
            Assert.Equal(KCheckTable.CharType.Ctrl, KCheckTable.GetCharType("　"));
            Assert.Equal(KCheckTable.CharType.Null, KCheckTable.GetCharType(""));
        }

        /// <summary>
        /// Indexes 0 to 5 each drop one more leading kanji. Indexes 6 and 7 both leave 丑丐俠. Only 8
        /// and 9 mark any of the kana, Latin or katakana, and no index marks control characters.
        /// </summary>
        [Theory]
        [InlineData(0, "万丁不久並丈乏亜丑丐俠")]
        [InlineData(1, "丁不久並丈乏亜丑丐俠")]
        [InlineData(2, "不久並丈乏亜丑丐俠")]
        [InlineData(3, "久並丈乏亜丑丐俠")]
        [InlineData(4, "並丈乏亜丑丐俠")]
        [InlineData(5, "丈乏亜丑丐俠")]
        [InlineData(6, "丑丐俠")]
        [InlineData(7, "丑丐俠")]
        [InlineData(8, "丐Ａｱ")]
        [InlineData(9, "俠ｱ")]
        [InlineData(10, "一万丁不久並丈乏亜丑丐俠")]
        public void EasyPresets_MarkTheirCharacters(int index, string expected)
        {
            // Only EasyIndex is set; every other field keeps its constructor default.
            KCCondition cond = new KCCondition();
            cond.EasyIndex = index;
            Assert.Equal(expected, Marked(cond, Sample));
        }

        /// <summary>
        /// With Class5 the Sample splits at 並: Equal gives 並, Greater gives 丈 onward, and Leq gives
        /// 一 through 並.
        /// </summary>
        [Theory]
        [InlineData(KCCondition.KClass.Class5, KCCondition.Range.Equal, Sample, "並")]
        [InlineData(KCCondition.KClass.Class5, KCCondition.Range.NotEqual, Sample, "一万丁不久丈乏亜丑丐俠")]
        [InlineData(KCCondition.KClass.Class5, KCCondition.Range.Greater, Sample, "丈乏亜丑丐俠")]
        [InlineData(KCCondition.KClass.Class5, KCCondition.Range.Leq, Sample, "一万丁不久並")]
        [InlineData(KCCondition.KClass.Elem, KCCondition.Range.Equal, Sample, "一万丁不久並")]
        [InlineData(KCCondition.KClass.Junior, KCCondition.Range.Equal, Sample, "丈乏亜")]
        [InlineData(KCCondition.KClass.Junior, KCCondition.Range.Leq, Sample, "一万丁不久並丈乏亜")]
        [InlineData(KCCondition.KClass.Standard, KCCondition.Range.NotEqual, Sample, "丑丐俠")]
        [InlineData(KCCondition.KClass.NewStandard, KCCondition.Range.Equal, Sample, "一万丁不久並丈乏亜")]
        [InlineData(KCCondition.KClass.ForNames, KCCondition.Range.Equal, Sample, "一万丁不久並丈乏亜丑俠あ")]
        [InlineData(KCCondition.KClass.Depend, KCCondition.Range.Equal, Sample, "俠ｱ")]
        [InlineData(KCCondition.KClass.All, KCCondition.Range.Equal, Sample, "一万丁不久並丈乏亜丑丐俠")]
        [InlineData(KCCondition.KClass.Kokuji, KCCondition.Range.Equal, "一込榊凜挘あ\n", "込榊挘")]
        [InlineData(KCCondition.KClass.Jis1, KCCondition.Range.Equal, "一込榊凜挘あ\n", "一込榊")]
        [InlineData(KCCondition.KClass.Jis2, KCCondition.Range.Equal, "一込榊凜挘あ\n", "凜")]
        [InlineData(KCCondition.KClass.Custom, KCCondition.Range.Equal, "一込榊凜挘あ\n", "一あ")]
        [InlineData(KCCondition.KClass.Custom, KCCondition.Range.NotEqual, "一込榊凜挘あ\n", "込榊凜挘")]
        public void ExpertConditions_MarkTheirCharacters(KCCondition.KClass kclass, KCCondition.Range range, string text, string expected)
        {
            KCCondition cond = new KCCondition();
            cond.EasyFlag = false;
            cond.kclass = kclass;
            cond.range = range;
            // Set in every case, but only the Custom rows depend on it: Equal marks 一 and あ, while
            // NotEqual marks the other kanji and leaves out "\n".
            cond.CustomLetters = "一あ";
            Assert.Equal(expected, Marked(cond, text));
        }

        [Fact]
        public void ConfigLoad_WithNoFileGivesTheDefaults()
        {
            // Removing the settings file beside the program assembly makes Load use its defaults.
            // File.Delete does nothing when the file is already absent. The assembly attribute in
            // the UI file turns off parallel runs, so no other test uses this file at the same
            // time.
            File.Delete(UI.SettingsFile);
            KCConfig config = KCConfig.Load();
            Assert.Equal(KCConfig.FileType.SJIS, config.filetype);
            Assert.Equal(Color.Red, config.TextColor);
            Assert.Equal(Color.Cyan, config.HighlightColor);
            // Entry 11 of ClassColor defaults to mid grey, 128 in each channel.
            Assert.Equal(Color.FromArgb(128, 128, 128), config.ClassColor[11]);
            Assert.True(config.ViewPickedup);
        }
    }
}
