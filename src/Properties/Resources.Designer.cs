namespace MangaZip.Properties {
    using System;
    
    
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MangaZip.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        ///   .body_text {
        ///	font-family: Calibri, Verdana, sans-serif;
        ///	FONT-SIZE: 0.88em;
        ///   line-height:110%;
        ///	margin-left: 5pt;
        ///	margin-right: 5pt;
        ///   margin-top: 0pt;
        ///   margin-bottom: 0pt;
        ///   开
        ///.imgpage{
        ///	margin-top: 0pt;
        ///	mar...
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string css_style {
            get {
                return ResourceManager.GetString("css_style", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap img_donate {
            get {
                object obj = ResourceManager.GetObject("img_donate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap img_error {
            get {
                object obj = ResourceManager.GetObject("img_error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap img_file {
            get {
                object obj = ResourceManager.GetObject("img_file", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap img_finish {
            get {
                object obj = ResourceManager.GetObject("img_finish", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap img_prog {
            get {
                object obj = ResourceManager.GetObject("img_prog", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   &lt;?xml version=&quot;1.0&quot; encoding=&quot;utf-8&quot;?&gt;
        ///&lt;ncx version=&quot;2005-1&quot; xml:lang=&quot;ja&quot; xmlns=&quot;http://www.daisy.org/z3986/2005/ncx/&quot;&gt;
        ///	&lt;head&gt;
        ///		&lt;meta name=&quot;dtb:uid&quot; content=&quot;${4e93e837-01dc-4381-843f-4e93e6e08fb9}&quot;/&gt;
        ///		&lt;meta name=&quot;dtb:depth&quot; content=&quot;1&quot;/&gt;
        ///		&lt;meta name=&quot;dtb:totalPageCount&quot; content=&quot;0&quot;/&gt;
        ///		&lt;meta name=&quot;dtb:maxPageNumber&quot; content=&quot;0&quot;/&gt;
        ///	&lt;/head&gt;
        ///	&lt;docTitle&gt;
        ///		&lt;text&gt;Bartenders Journal&lt;/tex [残りの文字列は切り捨てられました]&quot;; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ncx_index {
            get {
                return ResourceManager.GetString("ncx_index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Archive Files に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_ArchiveFiles {
            get {
                return ResourceManager.GetString("str_ArchiveFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Back に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_Back {
            get {
                return ResourceManager.GetString("str_Back", resourceCulture);
            }
        }
        
        /// <summary>
        ///   寄付ページの URL に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_BuyUrl {
            get {
                return ResourceManager.GetString("str_BuyUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cancel に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_Cancel {
            get {
                return ResourceManager.GetString("str_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Are you sure exit? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_CloseMsg {
            get {
                return ResourceManager.GetString("str_CloseMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Confirm に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_Confirm {
            get {
                return ResourceManager.GetString("str_Confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Destination folder not specified. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_DestFolder {
            get {
                return ResourceManager.GetString("str_DestFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Finished に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_Finished {
            get {
                return ResourceManager.GetString("str_Finished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gathering directories に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_GetDirs {
            get {
                return ResourceManager.GetString("str_GetDirs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Information に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_Information {
            get {
                return ResourceManager.GetString("str_Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Input password に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_InputPswd {
            get {
                return ResourceManager.GetString("str_InputPswd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No content file found. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_NoFile {
            get {
                return ResourceManager.GetString("str_NoFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Folder not specified. Please specify the path by text box. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_NoFolder {
            get {
                return ResourceManager.GetString("str_NoFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Searching images に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_SearchFiles {
            get {
                return ResourceManager.GetString("str_SearchFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Skipped に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_Skipped {
            get {
                return ResourceManager.GetString("str_Skipped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sorting に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_SortFiles {
            get {
                return ResourceManager.GetString("str_SortFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Writing manifest に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_WriteManifest {
            get {
                return ResourceManager.GetString("str_WriteManifest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Writing metadata に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string str_WriteMetadata {
            get {
                return ResourceManager.GetString("str_WriteMetadata", resourceCulture);
            }
        }
        
        /// <summary>
        ///	&lt;div class=&quot;body_text&quot;&gt;
        ///	&lt;div class=&quot;imgpage&quot;&gt;&lt;img src=&quot;{0}&quot; style=&quot;max-width:97%;max-height:97%;&quot; alt=&quot;{0}&quot; /&gt;&lt;/div&gt;
        ///	&lt;/div&gt;
        /// に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string xhtml_page {
            get {
                return ResourceManager.GetString("xhtml_page", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Byte[] 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static byte[] xml_container {
            get {
                object obj = ResourceManager.GetObject("xml_container", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   &lt;encryption xmlns=&quot;urn:oasis:names:tc:opendocument:xmlns:container&quot; xmlns:enc=&quot;http://www.w3.org/2001/04/xmlenc#&quot; xmlns:dsig=&quot;http://www.w3.org/2000/09/xmldsig#&quot;&gt;&lt;!--
        ///    EncryptedData元素描述加密文件
        ///    加密文件的URI为 urn:uuid:EE4C15A1-DDA7-496a-B1C6-96B516AF340F
        ///--&gt;
        ///&lt;EncryptedData Id=&quot;enc1&quot; 
        ///    Type=&quot;http://www.w3.org/2001/04/xmlenc#Element&quot; 
        ///    xmlns=&quot;http://www.w3.org/2001/04/xmlenc#&quot;&gt;
        ///
        ///  &lt;EncryptionMethod Algorithm=&quot;http://www.idpf.org/2008/embedding&quot;/&gt;
        ///  &lt;KeyInfo xmlns=&quot;http://www.w3.org/2000/09/xmldsig#&quot; &gt;
        ///    &lt;RetrievalMethod URI=&quot;#key1&quot; Type=&quot;http://www.w3.org/20 [残りの文字列は切り捨てられました]&quot;; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string xml_encryption {
            get {
                return ResourceManager.GetString("xml_encryption", resourceCulture);
            }
        }
    }
}
