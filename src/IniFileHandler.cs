// IniFileHandlerクラス
// INIファイルの読み書きをするためのクラス。
// 
using System.Text;
using System.Runtime.InteropServices;

/// <summary>
/// Thin P/Invoke wrappers over the Windows profile APIs.
/// </summary>
class IniFileHandler
{
    /// <summary>
    /// INIファイル読み出し関数
    /// </summary>
    /// <param name="lpAppName">セクションの名前</param>
    /// <param name="lpKeyName">キーの名前</param>
    /// <param name="lpDefault">指定したセクションにキーがなかったときに返す文字列</param>
    /// <param name="lpReturnedString">読み出した値を格納するためのバッファ</param>
    /// <param name="nSize">lpReturndStringのバッファのサイズ</param>
    /// <param name="lpFileName">INIファイルのファイル名。フルパスで指定。</param>
    /// <returns>lpReturnedStringに格納した文字列のバイト数（NULL文字は含まない）</returns>
    [DllImport("KERNEL32.DLL")]
    public static extern uint GetPrivateProfileString(
       string lpAppName,
       string lpKeyName,
       string lpDefault,
       System.Text.StringBuilder lpReturnedString,
       uint nSize,
       string lpFileName);

    /// <summary>
    /// Binds the ANSI entry point explicitly so the caller receives the raw bytes in the system
    /// code page instead of a decoded string.
    /// </summary>
    [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringA")]
    public static extern uint GetPrivateProfileStringByByteArray(
   string lpAppName,
   string lpKeyName,
   string lpDefault,
   byte[] lpReturnedString,
   uint nSize,
   string lpFileName);



    /// <summary>
    /// INIファイル読み出し関数
    /// </summary>
    /// <param name="lpAppName">セクションの名前</param>
    /// <param name="lpKeyName">キーの名前</param>
    /// <param name="nDefault">指定したセクションにキーがなかったときに返す値</param>
    /// <param name="lpFileName">INIファイルのファイル名。フルパスで指定。</param>
    /// <returns>読み出した値</returns>
    [DllImport("KERNEL32.DLL")]
    public static extern uint GetPrivateProfileInt(
       string lpAppName,
       string lpKeyName,
       int nDefault,
       string lpFileName);

    /// <summary>
    /// INIファイル書き込み関数
    /// </summary>
    /// <param name="lpAppName">セクションの名前</param>
    /// <param name="lpKeyName">キーの名前</param>
    /// <param name="lpString">キーに割り当てる値</param>
    /// <param name="lpFileName">INIファイルのファイル名。フルパスで指定。</param>
    /// <returns></returns>
    [DllImport("KERNEL32.DLL")]
    public static extern uint WritePrivateProfileString(
       string lpAppName,
       string lpKeyName,
       string lpString,
       string lpFileName);
}
