/*
 * Keeps the application's display and output settings and persists them as XML. Save wraps the
 * object in KCConfigSave, which stores the font as a FontConverter string and each color as an
 * ARGB integer, and writes it with XmlSerializer; Load reads the file back through ToNormal, or
 * returns defaults when no file exists. The settings file sits beside the executable, or in the
 * folder above bin\Debug when run from there.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Xml.Serialization;
using System.IO;



namespace KChecker
{
    public class KCConfig
    {
        public enum FileType //内部はSJISで保持しているが、ファイル出力の際に指定する
        {
            [XmlEnum]
            SJIS, 
            [XmlEnum]
            UTF8,
        };

        public FileType filetype;

        public Font NormalFont;
        public Color TextColor;
        public Color HighlightColor;
        /// <summary>
        /// Twelve per-class colors; the copy constructor and KCConfigSave both walk exactly this
        /// length.
        /// </summary>
        public Color[] ClassColor = new Color[12];
        public bool ViewPickedup;

        public KCConfig()
        {
            filetype = FileType.SJIS;
            NormalFont = new Font("MS Gothic", 12);
            TextColor = Color.Red;
            HighlightColor = Color.Cyan;
            ClassColor[0] = Color.FromArgb(255,128,255);
            ClassColor[1] = Color.FromArgb(255,192,96);
            ClassColor[2] = Color.FromArgb(255,255,0);
            ClassColor[3] = Color.FromArgb(128,255,0);
            ClassColor[4] = Color.FromArgb(0,255,255);
            ClassColor[5] = Color.FromArgb(192,128,255);
            ClassColor[6] = Color.FromArgb(255,0,128);
            ClassColor[7] = Color.FromArgb(255,128,0);
            ClassColor[8] = Color.FromArgb(64,192,64);
            ClassColor[9] = Color.FromArgb(0,128,255);
            ClassColor[10] = Color.FromArgb(255,0,0);
            ClassColor[11] = Color.FromArgb(128,128,128);
            ViewPickedup = true;
        }

        public KCConfig(KCConfig src)
        {
            filetype = src.filetype;
            // The Font object is shared with src rather than cloned.
            NormalFont = src.NormalFont;
            TextColor = src.TextColor;
            HighlightColor = src.HighlightColor;
            for(int i=0; i<ClassColor.Length; i++) ClassColor[i] = src.ClassColor[i];
            ViewPickedup = src.ViewPickedup;
        }

        public void Save()
        {
            KCConfigSave sc = new KCConfigSave(this);
            XmlSerializer serializer = new XmlSerializer(typeof(KCConfigSave));
            // FileMode.Create overwrites any existing settings file.
            using (FileStream fs = new FileStream(GetSettingFilePath(), FileMode.Create))
            {
                serializer.Serialize(fs, sc);
            }
        }

        public static KCConfig Load()
        {
            if (File.Exists(GetSettingFilePath()) == false) return new KCConfig();
            XmlSerializer serializer = new XmlSerializer(typeof(KCConfigSave));
            using (FileStream fs = new FileStream(GetSettingFilePath(), FileMode.Open))
            {
                // A malformed file makes Deserialize throw, and the exception reaches the caller.
                KCConfigSave sc = (KCConfigSave)serializer.Deserialize(fs);
                return sc.ToNormal();
            }
        }

        //デバッグ実行の場合は、bin\Debug\の手前　＝ プロジェクトファイルのある位置を返す。
        static private String GetSettingFilePath()
        {
            String program = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            // Example: a directory ending in X\bin\Debug becomes X, giving X\KCSettings.xml; any
            // other directory keeps the file next to the executable.
            int index = program.IndexOf("\\bin\\Debug");
            if(index>=0) program = program.Substring(0, index);
            return program + "\\KCSettings.xml";
        }

        /// <summary>
        /// Serializable mirror of KCConfig: Font and Color are held as string and int and converted
        /// in the constructor and in ToNormal; XmlSerializer uses the public parameterless
        /// constructor.
        /// </summary>
        public class KCConfigSave
        {
            public FileType filetype;

            public string NormalFont;
            public int TextColor;
            public int HighlightColor;
            public int[] ClassColor = new int[12];
            public bool ViewPickedup;

            public KCConfigSave() { }
            public KCConfigSave(KCConfig conf)
            {
                FontConverter fconv = new FontConverter();
                filetype = conf.filetype;
                NormalFont = fconv.ConvertToString(conf.NormalFont);
                TextColor = conf.TextColor.ToArgb();
                HighlightColor = conf.HighlightColor.ToArgb();
                for (int i = 0; i < ClassColor.Length; i++) ClassColor[i] = conf.ClassColor[i].ToArgb();
                ViewPickedup = conf.ViewPickedup;
            }
            public KCConfig ToNormal()
            {
                // Starts from defaults, then overwrites every field with the values read from the
                // file.
                KCConfig conf = new KCConfig();
                FontConverter fconv = new FontConverter();
                conf.filetype = filetype;
                conf.NormalFont = (Font)fconv.ConvertFromString(NormalFont);
                conf.TextColor = Color.FromArgb(TextColor);
                conf.HighlightColor = Color.FromArgb(HighlightColor);
                for (int i = 0; i < conf.ClassColor.Length; i++) conf.ClassColor[i] = Color.FromArgb(ClassColor[i]);
                conf.ViewPickedup = ViewPickedup;

                return conf;
            }

        }
    }
}
