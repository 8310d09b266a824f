namespace KChecker.Properties {
    using System;
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("KChecker.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似する型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] Class1Depend {
            get {
                object obj = ResourceManager.GetObject("Class1Depend", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似する型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] ClassP1Depend {
            get {
                object obj = ResourceManager.GetObject("ClassP1Depend", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似する型 (ビットマップ など) のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap file_bl_w {
            get {
                object obj = ResourceManager.GetObject("file_bl_w", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似する型 (ビットマップ など) のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap file_check_b {
            get {
                object obj = ResourceManager.GetObject("file_check_b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似する型 (ビットマップ など) のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap file_prop_b {
            get {
                object obj = ResourceManager.GetObject("file_prop_b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似する型 (ビットマップ など) のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap file_reload_b {
            get {
                object obj = ResourceManager.GetObject("file_reload_b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似する型 (ビットマップ など) のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap fol_op_y {
            get {
                object obj = ResourceManager.GetObject("fol_op_y", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似する型 (ビットマップ など) のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap help_p {
            get {
                object obj = ResourceManager.GetObject("help_p", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に類似する型 (アイコン) のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon KChecker {
            get {
                object obj = ResourceManager.GetObject("KChecker", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似する型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] KokujiDepend {
            get {
                object obj = ResourceManager.GetObject("KokujiDepend", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似する型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] NamesDepend {
            get {
                object obj = ResourceManager.GetObject("NamesDepend", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似する型 (ビットマップ など) のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap property_y {
            get {
                object obj = ResourceManager.GetObject("property_y", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   漢字を含む文\r\n漢字\r\n\r\nハイライト表示\r\n赤でマーク\r\n色付き表示\r\n に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SampleTextFile1 {
            get {
                return ResourceManager.GetString("SampleTextFile1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   サンプルテキスト に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string SampleTextFile2 {
            get {
                return ResourceManager.GetString("SampleTextFile2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似する型 (ビットマップ など) のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap save_b {
            get {
                object obj = ResourceManager.GetObject("save_b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似する型 (ビットマップ など) のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap search_down_b {
            get {
                object obj = ResourceManager.GetObject("search_down_b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似する型 (ビットマップ など) のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap search_up_b {
            get {
                object obj = ResourceManager.GetObject("search_up_b", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Byte[] に類似する型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] TableFile {
            get {
                object obj = ResourceManager.GetObject("TableFile", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
