/*
 * Shows a paged report in an ASP.NET script control. The page markup strings assigned to Pages are
 * deflated into view state. Each render that has pages inflates them again, builds a toolbar of
 * print and navigation buttons, draws a gray frame that centers the current page, and emits inline
 * jQuery print handlers. CreateChildControls picks one of two paths by checking for a
 * ScriptManager: without one, the child buttons and textbox post back, Button_Click or
 * TextBox_TextChanged move ViewPage, and RenderContents lays the toolbar out again; with one, the
 * toolbar markup is written by hand, every page is emitted at once, and GetScriptDescriptors
 * passes ids, images and pages to the client script. All persistent state lives in ViewState keys,
 * so Initialize must set each key before any getter casts it, and the first page alone fixes
 * ViewerMode and the paper size that every sizing helper uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

[assembly: WebResource("JalvoRia.VBReport.Web.ViewerClientControl.js", "text/javascript")]

namespace JalvoRia.VBReport.Web
{
    #region <ViewerControl クラス>

    /// <summary>
    /// VBReport帳票ビューアコントロールクラスです。
    /// </summary>
    [ToolboxData("<{0}:ViewerControl runat=server></{0}:ViewerControl>")]
    [ToolboxBitmap(typeof(ViewerControl), "VBReport.bmp")]
    public class ViewerControl : ScriptControl, IScriptControl, INamingContainer
    {
        #region <プライベート フィールド>

        /// <summary>
        /// Set in CreateChildControls by checking for a ScriptManager outside design mode, and
        /// cleared again when OnPreRender or Render throws. It decides whether the children are
        /// added and post back, whether the toolbar is written by hand, and whether CreatePage
        /// emits one page or all of them. It is a plain field, so every request works it out again.
        /// </summary>
        private bool useScriptManager;
        /// <summary>
        /// Set by Button_Click for the print-all button while postback events run, then read once
        /// and reset by RenderContents later in the same request. As a plain field it never
        /// survives to the next request, so the print-all markup appears only in the response to
        /// that click.
        /// </summary>
        private bool printAllPage;

        /// <summary>
        /// Client ids of the two print buttons, built from ClientID in RenderContents.
        /// jsPrintCurrentPageID is the element the emitted print-current script binds to.
        /// </summary>
        private string jsPrintAllPageID;
        private string jsPrintCurrentPageID;
        /// <summary>
        /// Client id of the div that wraps the shown page, built lazily from ClientID. CreatePage
        /// writes it into the markup and the print-current script copies that element, so both must
        /// use the same value.
        /// </summary>
        private string jsPrintParentID;

        /// <summary>
        /// Toolbar children, created in CreateChildControls and null until then, which is why
        /// RecalcToolbutton and RedrawLayout return early on a null button. Their IDs are also the
        /// keys for GetImageUrl and Button_Click, so renaming one needs matching changes in both.
        /// </summary>
        protected ImageButton buttonPrintAll;
        protected ImageButton buttonPrintCurrent;
        protected ImageButton separater;
        protected ImageButton buttonFirst;
        protected ImageButton buttonPrev;
        protected ImageButton buttonNext;
        protected ImageButton buttonLast;
        protected TextBox textboxPage;
        protected Label labelTotalPage;

        #endregion

        #region <プライベートプロパティ>

        /// <summary>
        /// Pixel edge of a toolbar button, indexed by the numeric value of ButtonSize. It drives
        /// ToolBarHeight, the spacing in RecalcToolbutton and the font sizes of the page textbox
        /// and label. A ButtonSize value outside 0 to 2 would throw IndexOutOfRangeException here.
        /// </summary>
        private int[] buttonSizeList = new int[] { 20, 30, 38 }; // ボタンサイズ（Small / Medium / Large）ピクセル

        #endregion

        #region <プライベート定数>
        #endregion

        #region <列挙型定義>

        /// <summary>
        /// ページの形式です。
        /// </summary>
        private enum PageType : int
        {
            /// <summary>
            /// CheckPagesType picks Html when the first page contains a TableCreator construction
            /// and Svg otherwise. Svg paper sizes are read in points and scaled by 96/72, while
            /// Html sizes are used as written.
            /// </summary>
            Html = 0,
            Svg = 1,
        }

        #endregion

        #region <構造体定義>
        #endregion

        #region <コンストラクタ>

        /// <summary>
        /// VBReport帳票ビューアクラスのインスタンスを作成します。
        /// </summary>
        public ViewerControl() : base()
        {
            // フィールドの初期化を行います。
            Initialize();
        }

        #endregion

        #region <プロパティ定義>

        #region ■ 非公開プロパティ

        /// <summary>
        /// ページ(圧縮版)を取得または設定します。
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private byte[] PagesBinary
        {
            // Deflated UTF-8 bytes of all pages joined end to end, as produced by Compress. It is
            // null both before any pages are set and after ClearPage, and it is only read together
            // with PagesSize, which gives each page's length inside the inflated data.
            get
            {
                if (ViewState["PagesBinary"] != null)
                {
                    return (byte[])ViewState["PagesBinary"];
                }
                return null;
            }
            set
            {
                ViewState["PagesBinary"] = value;
            }
        }

        /// <summary>
        /// 圧縮版ページのサイズを取得または設定します。
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private int[] PagesSize
        {
            // Uncompressed byte length of each page, in page order. Decompress splits the inflated
            // stream by these counts, so this array must come from the same Compress call as
            // PagesBinary; for example, pages "ab" and "x" store [2, 1].
            get
            {
                if (ViewState["PagesSize"] != null)
                {
                    return (int[])ViewState["PagesSize"];
                }
                return null;
            }
            set
            {
                ViewState["PagesSize"] = value;
            }
        }

        /// <summary>
        /// 総ページ数を取得または設定します。
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private int TotalPage
        {
            // Returns 0 when the key is missing, so every TotalPage > 0 test treats a fresh
            // control and a cleared one alike as empty. The Pages setter stores the list count
            // here before compressing.
            get
            {
                if (ViewState["TotalPage"] != null)
                {
                    return (int)ViewState["TotalPage"];
                }
                return 0;
            }
            set
            {
                ViewState["TotalPage"] = value;
            }
        }

        /// <summary>
        /// 日付フォーマットを取得します。
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private DateFormat DateFormat
        {
            get
            {
                // Unlike TotalPage, this getter casts the view state entry directly, so it relies
                // on Initialize having stored a value; a missing key would make the unboxing cast
                // throw.
                return (DateFormat)this.ViewState["DateFormat"];
            }
            set
            {
                this.ViewState["DateFormat"] = value;
            }
        }

        /// <summary>
        /// プレビューの倍率を取得します。
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private int Scale
        {
            get
            {
                // Initialize stores 100 here, and the direct cast in this getter needs that value
                // to be present.
                return (int)this.ViewState["Scale"];
            }
            set
            {
                this.ViewState["Scale"] = value;
            }
        }

        /// <summary>
        /// プレビューのエラー編集セルの背景色を取得します。
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private Color ErrorFormulaCellColor
        {
            get
            {
                // Initialize sets Gray; the value is kept in view state, so it is saved along with
                // the other state entries.
                return (Color)this.ViewState["ErrorFormulaCellColor"];
            }
            set
            {
                this.ViewState["ErrorFormulaCellColor"] = value;
            }
        }

        /// <summary>
        /// ツールボタンの高さを取得します。
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private int ToolBarHeight
        {
            get
            {
                // A stored height of 0, or no stored height, falls back to one and a half button
                // edges: a 38-pixel button gives 38 + 38 / 2 = 57, and a 20-pixel one gives 20 +
                // 10 = 30. The same figure sizes the toolbar div, GetPreviewAreaHeight and the
                // frame height in RenderContents.
                int toolBarHeight = 0;
                if (ViewState["ToolBarHeight"] != null)
                {
                    toolBarHeight = (int)ViewState["ToolBarHeight"];
                }
                if (toolBarHeight == 0)
                {
                    int iconBtnHeight = buttonSizeList[(int)ButtonSize];
                    toolBarHeight = iconBtnHeight + iconBtnHeight / 2;
                }
                return toolBarHeight;
            }
            set
            {
                this.ViewState["ToolBarHeight"] = value;
            }
        }

        /// <summary>
        /// ビューアのモードを取得または設定します。
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Category("表示")]
        [Description("ビューアのモードを指定します。")]
        [DefaultValue(PageType.Html)]
        private PageType ViewerMode
        {
            get
            {
                // Each Pages assignment resets this to Html, and CheckPagesType then sets it from
                // the first page. CreatePage, GetPaperWidth, GetPaperHeight, GetPagesAttribute and
                // the print script all branch on it.
                return (PageType)ViewState["ViewerMode"];
            }
            set
            {
                this.ViewState["ViewerMode"] = value;
            }
        }

        /// <summary>
        /// Paper description read from the first page. The data contract lets
        /// DataContractJsonSerializer fill it from JSON in a page comment, and Serializable lets
        /// the instance be stored in view state through PagesAttribute.
        /// </summary>
        [Serializable]
        [System.Runtime.Serialization.DataContractAttribute()]
        private class WebPagesAttribute
        {
            [System.Runtime.Serialization.DataMember()]
            public string PaperName;
            [System.Runtime.Serialization.DataMember()]
            public SizeF PaperSize;
            [System.Runtime.Serialization.DataMember()]
            public int Orientation;
        }

        /// <summary>
        /// ページの属性を取得または設定します。
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private WebPagesAttribute PagesAttribute
        {
            get
            {
                // Null after each Pages assignment until GetPagesAttribute succeeds. While it is
                // null, GetPaperWidth and GetPaperHeight return 0, and the preview helpers read
                // that as unknown paper and use the full area.
                return (WebPagesAttribute)ViewState["PagesAttribute"];
            }
            set
            {
                this.ViewState["PagesAttribute"] = value;
            }
        }
        #endregion

        #region ■ 公開プロパティ

        /// <summary>
        /// ページを取得または設定します。
        /// </summary>
        public List<string> Pages
        {
            // Each read inflates the whole stored set again and returns a new list, so changes
            // made to the returned list are not stored; assign the list again to keep edits. With
            // no stored bytes the result is null, not an empty list.
            get
            {
                List<string> pages = null;
                byte[] pagesByte = PagesBinary;
                int[] pagesSize = PagesSize;
                if (pagesByte != null && pagesByte.Length > 0)
                {
                    Decompress(pagesByte, pagesSize, ref pages);
                }
                return pages;
            }

            // A null value clears the pages through ClearPage. Any other list, even an empty one,
            // replaces the stored pages, resets the viewer to page 1 (or 0 for an empty list) and
            // refreshes the toolbar state.
            set
            {
                if (value != null)
                {
                    // 総ページ数を取得
                    TotalPage = value.Count;

                    // ページを圧縮
                    byte[] pagesByte = null;
                    int[] pagesSize = null;
                    // Compress produces both arrays in one pass, and they are stored side by side
                    // because Decompress needs the sizes to split the inflated data back into
                    // pages.
                    Compress(value, out pagesByte, out pagesSize);
                    PagesBinary = pagesByte;
                    PagesSize = pagesSize;
                    pagesByte = null;
                    pagesSize = null;

                    // pageNo stays 0 for an empty list, so ViewPage becomes 0 and the toolbar
                    // later shows 0 of 0.
                    int pageNo = 0;
                    // Mode and attributes are reset before the first page is inspected, so a
                    // previous report's Svg mode or paper size does not carry over when the new
                    // list is empty or its first page cannot be parsed.
                    ViewerMode = PageType.Html;
                    PagesAttribute = null;

                    // 表示ページが０でない場合
                    if (value.Count > 0)
                    {
                        // ページ番号に開始値を入れておく
                        pageNo = 1;

                        // ページの形式をチェック
                        CheckPagesType(value[0]);

                        // ページの属性値を取得
                        GetPagesAttribute(value[0]);
                    }

                    // 表示ページを保存
                    this.ViewPage = pageNo;

                    // レイアウトの再計算 (the buttons must exist and be visible at PreRender to
                    // register for the next postback)
                    EnsureChildControls();
                    // Passing pageNo by reference lets RedrawLayout clamp it: for 0 pages it
                    // becomes 1 and then 0 again, every navigation button is disabled, and the
                    // toolbar shows "0" and " / 0". The clamped value is not written back to
                    // ViewPage here.
                    RedrawLayout(value.Count, ref pageNo);
                }
                else
                {
                    // ページ属性クリア
                    ClearPage();
                }
            }
        }

        /// <summary>
        /// 表示しているページ番号を取得または設定します。
        /// </summary>
        [Browsable(false)]
        [DefaultValue(1)]
        public int ViewPage
        {
            get
            {
                // One-based page index. ClearPage sets 1 and an empty Pages list sets 0.
                // Button_Click and TextBox_TextChanged store only values already clamped by
                // RedrawLayout, but a value assigned from outside is stored unchecked.
                return (int)this.ViewState["ViewPage"];
            }
            set
            {
                this.ViewState["ViewPage"] = value;
            }
        }

        /// <summary>
        /// ツールボタンのサイズを取得または設定します。
        /// </summary>
        [Category("表示")]
        [Description("ツールボタンのサイズです。")]
        [DefaultValue(ButtonSize.Large)]
        public ButtonSize ButtonSize
        {
            get
            {
                // GetImageUrl, RecalcToolbutton and ToolBarHeight read this on every render.
                // Changing it after Width was set does not re-apply the width minimum until
                // RedrawLayout assigns Width to itself.
                return (ButtonSize)ViewState["ButtonSize"];
            }
            set
            {
                ViewState["ButtonSize"] = value;
            }
        }

        /// <summary>
        /// ツールボタンが表示および描画されるかどうかを示します。
        /// </summary>
        [Category("表示")]
        [Description("ツールボタンが表示および描画されるかどうかを示します。")]
        [DefaultValue(true)]
        public bool ToolButtonVisible
        {
            get
            {
                // When false, RecalcToolbutton hides every child, RedrawLayout returns at once,
                // CreateToolBarHtml returns an empty string, and RenderContents writes no toolbar
                // div.
                return (bool)ViewState["ToolButtonVisible"];
            }
            set
            {
                ViewState["ToolButtonVisible"] = value;
            }
        }

        /// <summary>
        /// 全ページ印刷ボタンが表示および描画されるかどうかを示します。
        /// </summary>
        [Category("表示")]
        [Description("全ページ印刷ボタンが表示および描画されるかどうかを示します。")]
        [DefaultValue(true)]
        public bool PrintAllButtonVisible
        {
            get
            {
                // Besides hiding its button, this flag decides, together with
                // PrintCurrentButtonVisible, whether the separator is drawn, and whether
                // RecalcToolbutton shifts the print-current button right by one button spacing.
                return (bool)ViewState["PrintAllButtonVisible"];
            }
            set
            {
                ViewState["PrintAllButtonVisible"] = value;
            }
        }

        /// <summary>
        /// 現在のページ印刷ボタンが表示および描画されるかどうかを示します。
        /// </summary>
        [Category("表示")]
        [Description("現在のページ印刷ボタンが表示および描画されるかどうかを示します。")]
        [DefaultValue(true)]
        public bool PrintCurrentButtonVisible
        {
            get
            {
                // RenderContents binds the print-current click script to this button's client id.
                return (bool)ViewState["PrintCurrentButtonVisible"];
            }
            set
            {
                ViewState["PrintCurrentButtonVisible"] = value;
            }
        }

        /// <summary>
        /// 最初のページボタンが表示および描画されるかどうかを示します。
        /// </summary>
        [Category("表示")]
        [Description("最初のページボタンが表示および描画されるかどうかを示します。")]
        [DefaultValue(true)]
        public bool FirstButtonVisible
        {
            get
            {
                // RedrawLayout checks each navigation flag before touching the matching button,
                // because SetButtonEnable always makes a button visible again.
                return (bool)ViewState["FirstButtonVisible"];
            }
            set
            {
                ViewState["FirstButtonVisible"] = value;
            }
        }
        /// <summary>
        /// 前ページボタンが表示および描画されるかどうかを示します。
        /// </summary>
        [Category("表示")]
        [Description("前ページボタンが表示および描画されるかどうかを示します。")]
        [DefaultValue(true)]
        public bool PrevButtonVisible
        {
            get
            {
                // Hiding this button moves the page textbox left by one button spacing, since
                // RecalcToolbutton only advances the position for visible buttons.
                return (bool)ViewState["PrevButtonVisible"];
            }
            set
            {
                ViewState["PrevButtonVisible"] = value;
            }
        }

        /// <summary>
        /// 次ページボタンが表示および描画されるかどうかを示します。
        /// </summary>
        [Category("表示")]
        [Description("次ページボタンが表示および描画されるかどうかを示します。")]
        [DefaultValue(true)]
        public bool NextButtonVisible
        {
            get
            {
                // Together with the other three navigation flags, this also changes the page
                // textbox's vertical offset in RecalcToolbutton when the separator is not shown.
                return (bool)ViewState["NextButtonVisible"];
            }
            set
            {
                ViewState["NextButtonVisible"] = value;
            }
        }

        /// <summary>
        ///最後のページボタンが表示および描画されるかどうかを示します。
        /// </summary>
        [Category("表示")]
        [Description("最後のページボタンが表示および描画されるかどうかを示します。")]
        [DefaultValue(true)]
        public bool LastButtonVisible
        {
            get
            {
                // The last-page button is the only one that RecalcToolbutton gives a transparent
                // background.
                return (bool)ViewState["LastButtonVisible"];
            }
            set
            {
                ViewState["LastButtonVisible"] = value;
            }
        }

        /// <summary>
        /// ビューアの表示状態を取得します。
        /// </summary>
        [Browsable(false)]
        public ErrorNo ErrorNo
        {
            // Read-only; the only value this class ever stores here is the NotError value from
            // Initialize.
            get { return (ErrorNo)ViewState["ErrorNo"]; }
        }

        /// <summary>
        /// コントロールの周りの境界線の表示、非表示を示します。
        /// </summary>
        [Category("表示")]
        [Description("コントロールの周りの境界線の表示、非表示を示します。")]
        [DefaultValue(true)]
        public bool BorderVisible
        {
            get
            {
                // Applies only when BorderStyle is not NotSet. RenderContents then draws the
                // border on both the toolbar table and the preview div, and shrinks the preview by
                // the border width.
                return (bool)ViewState["BorderVisible"];
            }
            set
            {
                ViewState["BorderVisible"] = value;
            }
        }

        /// <summary>
        /// コントロールの周りの境界線のスタイルを示します。
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public HtmlBorderStyle BorderStyle
        {
            get
            {
                // Stored under the key HtmlBorderStyle and written to CSS as the lower-cased enum
                // name, so the Ridge default becomes "ridge"; NotSet suppresses the border
                // entirely. This property hides the base BorderStyle, which has a different type.
                return (HtmlBorderStyle)ViewState["HtmlBorderStyle"];
            }
            set
            {
                ViewState["HtmlBorderStyle"] = value;
            }
        }

        /// <summary>
        /// コントロールの周りの境界線の太さを示します。
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Unit BorderWidth
        {
            get
            {
                // Only the numeric part is kept, truncated to an int, and the getter turns it back
                // into pixels, so setting 2.5pt reads back as 2px.
                return (int)ViewState["BorderWidth"];
            }
            set
            {
                ViewState["BorderWidth"] = (int)value.Value;
            }
        }

        /// <summary>
        /// コントロールの幅を取得または設定します。
        /// </summary>
        [Category("レイアウト")]
        [Description("コントロールの幅です。")]
        [DefaultValue(typeof(Unit), "600")]
        public override Unit Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                // The minimum depends on ButtonSize at the moment of assignment. With Large, 450
                // becomes 500, while 0 stays 0 so an unset width survives. Only the numeric value
                // is compared, whatever the unit, and a clamped value is stored in pixels.
                double minWidth = 0;
                switch (ButtonSize)
                {
                    case ButtonSize.Large:
                        minWidth = 500.0;
                        break;
                    case ButtonSize.Medium:
                        minWidth = 400.0;
                        break;
                    case ButtonSize.Small:
                        minWidth = 300.0;
                        break;
                }
                if (value.Value < minWidth && value.Value != 0)
                {
                    value = (int)minWidth;
                }
                base.Width = value;
            }
        }

        /// <summary>
        /// コントロールの高さを取得または設定します。
        /// </summary>
        [Category("レイアウト")]
        [Description("コントロールの高さです。")]
        [DefaultValue(typeof(Unit), "600")]
        public override Unit Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                // Same rule as Width, but with a fixed floor that does not depend on ButtonSize:
                // 300 becomes 400 and 0 stays 0.
                if (value.Value < 400 && value.Value != 0)
                {
                    value = 400;
                }
                base.Height = value;
            }
        }
        #endregion

        #endregion

        #region <プライベートメソッド>

        #region ■ 非公開メソッド

        /// <summary>
        /// フィールドの初期化を行います。
        /// </summary>
        private void Initialize()
        {
            // Called from the constructor, before ASP.NET starts tracking view state, so these
            // values are per-request defaults that are not saved; only values assigned later in
            // the life cycle persist across postbacks. Every property whose getter casts ViewState
            // directly must be given a value here.
            DateFormat = DateFormat.Slash;

            Scale = 100;

            ViewState["ErrorNo"] = ErrorNo.NotError;

            ErrorFormulaCellColor = Color.Gray;

            // ButtonSize is stored before Width and Height are assigned below, because the Width
            // setter reads it to pick the minimum; reading it while unset would throw in the
            // unboxing cast.
            ButtonSize = ButtonSize.Large;
            ToolButtonVisible = true;
            PrintAllButtonVisible = true;
            PrintCurrentButtonVisible = true;
            FirstButtonVisible = true;
            PrevButtonVisible = true;
            NextButtonVisible = true;
            LastButtonVisible = true;
            BorderVisible = true;
            BorderStyle = HtmlBorderStyle.Ridge;
            BorderWidth = 1;

            ViewerMode = PageType.Html;

            printAllPage = false;

            // 最低サイズ
            if (Width.Value == 0)
            {
                // A new WebControl has an empty width and height, whose Value is 0, so a fresh
                // control starts at 600 by 600 pixels, which is above every minimum.
                Width = 600;
            }
            if (Height.Value == 0)
            {
                Height = 600;
            }

            // ページクリア
            ClearPage();
        }

        /// <summary>
        /// ページクリア
        /// </summary>
        private void ClearPage()
        {
            // PagesBinary and PagesSize are cleared together, so the Pages getter never inflates
            // bytes without sizes. ViewPage returns to 1, while PagesAttribute and ViewerMode keep
            // their current values.
            PagesBinary = null;
            PagesSize = null;
            TotalPage = 0;
            ViewPage = 1;
        }

        /// <summary>
        /// ページの形式をチェック
        /// </summary>
        /// <returns></returns>
        private bool CheckPagesType(string page)
        {
            // Marks the page as an HTML table page when it contains the TableCreator assignment
            // text, and as SVG otherwise. A null page makes IndexOf throw; the catch sets Html and
            // returns false. The Pages setter calls this only for the first page.
            try
            {
                // 表ならHTML
                if (page.IndexOf(" = new TableCreator(") >= 0)
                {
                    ViewerMode = PageType.Html;
                }
                else
                {
                    ViewerMode = PageType.Svg;
                }

            }
            catch
            {
                ViewerMode = PageType.Html;
                return false;
            }

            return true;
        }

        /// <summary>
        /// ページの属性値を取得
        /// </summary>
        /// <returns></returns>
        private bool GetPagesAttribute(string page)
        {
            // Builds a WebPagesAttribute for the first page and stores it in PagesAttribute. When
            // parsing throws, it returns false and PagesAttribute keeps its previous value, which
            // the Pages setter has just set to null. ViewerMode must already be decided, because
            // it selects the parsing branch.
            string val = "";

            var attr = new WebPagesAttribute();

            try
            {
                // AdvPaperAttribute
                if (ViewerMode == PageType.Html)
                {
                    // HTML pages carry the attributes as JSON inside a comment that starts with
                    // this marker, and the JSON runs up to the first "-->" in the page. A page
                    // without the marker keeps the new, empty attribute, whose zero size triggers
                    // the default below.
                    int si = page.IndexOf("<!--AdvPaperAttribute:");
                    if (si >= 0)
                    {
                        int ei = page.IndexOf("-->");
                        val = page.Substring(si + "<!--AdvPaperAttribute:".Length, ei - (si + "<!--AdvPaperAttribute:".Length));

                        // PagesAttribute (a page without the comment falls back to the default below)
                        var serializer = new DataContractJsonSerializer(typeof(WebPagesAttribute));
                        // The JSON text is encoded as UTF-8 into a read-only MemoryStream and then
                        // deserialized. Malformed JSON throws and ends in the catch, which returns
                        // false.
                        using (MemoryStream mstream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(val), false))
                        {
                            attr = (WebPagesAttribute)serializer.ReadObject(mstream);
                        }
                    }
                }
                else
                {
                    // SVG pages give the size as width and height attributes in points, and the
                    // first "width=" and "height=" in the page are used. For example,
                    // width="595.3pt" gives the slice "595.3 with a leading quote, which is
                    // stripped before 595.3 is parsed.
                    string width = "";
                    string height = "";
                    float _width = 0f;
                    float _height = 0f;
                    int wi = 0;
                    int pt = 0;
                    wi = page.IndexOf("width=");
                    if (wi >= 0)
                    {
                        wi = wi + "width=".Length;
                        // If no "pt" follows, pt is -1 and Substring throws, ending in the catch.
                        // A number that TryParse cannot read leaves the dimension at 0.
                        pt = page.IndexOf("pt", wi);
                        width = page.Substring(wi, pt - wi);
                        if (width.IndexOf("\"") >= 0)
                        {
                            width = width.Replace("\"", "");
                        }
                        float.TryParse(width, out _width);
                    }
                    wi = pt = 0;
                    wi = page.IndexOf("height=");
                    if (wi >= 0)
                    {
                        wi = wi + "height=".Length;
                        pt = page.IndexOf("pt", wi);
                        height = page.Substring(wi, pt - wi);
                        if (height.IndexOf("\"") >= 0)
                        {
                            height = height.Replace("\"", "");
                        }
                        float.TryParse(height, out _height);
                    }
                    // The SizeF keeps the numbers in points; GetPaperWidth and GetPaperHeight
                    // apply the 96/72 conversion for Svg mode.
                    attr.PaperSize = new SizeF(_width, _height);
                }

                // Default
                if (attr.PaperSize.Height == 0 || attr.PaperSize.Width == 0)
                {
                    // Default is A4 Portrait
                    attr.PaperSize = new SizeF(793.70f, 1122.52f);
                }

                // A zero in either dimension has been replaced by 793.70 by 1122.52, which is 210
                // by 297 millimetres at 96 pixels per inch.
                PagesAttribute = attr;

            }
            catch
            {
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Places a button with relative CSS offsets and resets it to the disabled image. The
        /// caller re-enables it afterwards, and RedrawLayout later switches in the enabled image
        /// when the page position allows. A null button, before CreateChildControls, is ignored.
        /// </summary>
        private void CreateButton(ImageButton button, Rectangle size)
        {
            if (button == null)
            {
                return;
            }

            button.Style["Position"] = "relative";
            button.Style["Top"] = size.Top.ToString() + "px";
            button.Style["Left"] = size.Left.ToString() + "px";
            button.BorderWidth = 1;
            SetButtonEnable(button, false);
        }

        /// <summary>
        /// Keeps the image and Enabled in step by choosing the image URL from the button ID and the
        /// enabled flag. It always sets Visible to true, so a caller that wants a hidden button
        /// must set Visible to false after calling it.
        /// </summary>
        private void SetButtonEnable(ImageButton button, bool enabled)
        {
            if (button == null)
            {
                return;
            }

            button.ImageUrl = GetImageUrl(button.ID, enabled);
            button.ImageAlign = ImageAlign.AbsMiddle;
            button.Enabled = enabled;
            button.Visible = true;

        }

        /// <summary>
        /// Maps a button ID, the current ButtonSize and the enabled flag to a GIF data URI, so the
        /// image is embedded in the page. IDs are matched as exact strings and must equal those
        /// assigned in CreateChildControls; an unknown ID or an unexpected size returns an empty
        /// string.
        /// </summary>
        private string GetImageUrl(string button, bool enabled)
        {
            string url = "";

            var size = this.ButtonSize;

            // Each branch uses the colored image when enabled and the _Mono image when disabled,
            // in the 16, 24 or 32 variant for Small, Medium and Large.
            switch (button)
            {
                case "buttonPrintAll":
                    if (enabled)
                    {
                        switch (size)
                        {
                            case ButtonSize.Small:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrintAllButton_Image16);
                                break;
                            case ButtonSize.Medium:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrintAllButton_Image24);
                                break;
                            case ButtonSize.Large:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrintAllButton_Image32);
                                break;
                        }
                    }
                    else
                    {
                        switch (size)
                        {
                            case ButtonSize.Small:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrintAllButton_Image16_Mono);
                                break;
                            case ButtonSize.Medium:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrintAllButton_Image24_Mono);
                                break;
                            case ButtonSize.Large:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrintAllButton_Image32_Mono);
                                break;
                        }
                    }
                    break;
                case "buttonPrintCurrent":
                    if (enabled)
                    {
                        switch (size)
                        {
                            case ButtonSize.Small:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrintCurrentButton_Image16);
                                break;
                            case ButtonSize.Medium:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrintCurrentButton_Image24);
                                break;
                            case ButtonSize.Large:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrintCurrentButton_Image32);
                                break;
                        }
                    }
                    else
                    {
                        switch (size)
                        {
                            case ButtonSize.Small:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrintCurrentButton_Image16_Mono);
                                break;
                            case ButtonSize.Medium:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrintCurrentButton_Image24_Mono);
                                break;
                            case ButtonSize.Large:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrintCurrentButton_Image32_Mono);
                                break;
                        }
                    }
                    break;
                case "buttonFirst":
                    if (enabled)
                    {
                        switch (size)
                        {
                            case ButtonSize.Small:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripFirstButton_Image16);
                                break;
                            case ButtonSize.Medium:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripFirstButton_Image24);
                                break;
                            case ButtonSize.Large:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripFirstButton_Image32);
                                break;
                        }
                    }
                    else
                    {
                        switch (size)
                        {
                            case ButtonSize.Small:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripFirstButton_Image16_Mono);
                                break;
                            case ButtonSize.Medium:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripFirstButton_Image24_Mono);
                                break;
                            case ButtonSize.Large:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripFirstButton_Image32_Mono);
                                break;
                        }
                    }
                    break;
                case "buttonPrev":
                    if (enabled)
                    {
                        switch (size)
                        {
                            case ButtonSize.Small:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrevButton_Image16);
                                break;
                            case ButtonSize.Medium:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrevButton_Image24);
                                break;
                            case ButtonSize.Large:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrevButton_Image32);
                                break;
                        }
                    }
                    else
                    {
                        switch (size)
                        {
                            case ButtonSize.Small:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrevButton_Image16_Mono);
                                break;
                            case ButtonSize.Medium:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrevButton_Image24_Mono);
                                break;
                            case ButtonSize.Large:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripPrevButton_Image32_Mono);
                                break;
                        }
                    }
                    break;
                case "buttonNext":
                    if (enabled)
                    {
                        switch (size)
                        {
                            case ButtonSize.Small:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripNextButton_Image16);
                                break;
                            case ButtonSize.Medium:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripNextButton_Image24);
                                break;
                            case ButtonSize.Large:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripNextButton_Image32);
                                break;
                        }
                    }
                    else
                    {
                        switch (size)
                        {
                            case ButtonSize.Small:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripNextButton_Image16_Mono);
                                break;
                            case ButtonSize.Medium:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripNextButton_Image24_Mono);
                                break;
                            case ButtonSize.Large:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripNextButton_Image32_Mono);
                                break;
                        }
                    }
                    break;
                case "buttonLast":
                    if (enabled)
                    {
                        switch (size)
                        {
                            case ButtonSize.Small:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripLastButton_Image16);
                                break;
                            case ButtonSize.Medium:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripLastButton_Image24);
                                break;
                            case ButtonSize.Large:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripLastButton_Image32);
                                break;
                        }
                    }
                    else
                    {
                        switch (size)
                        {
                            case ButtonSize.Small:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripLastButton_Image16_Mono);
                                break;
                            case ButtonSize.Medium:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripLastButton_Image24_Mono);
                                break;
                            case ButtonSize.Large:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripLastButton_Image32_Mono);
                                break;
                        }
                    }
                    break;
                default:
                    // Any other ID that contains "Separator", in any letter case, gets the
                    // separator image and the enabled flag is ignored; the separator's ID
                    // advRptSeparator matches this.
                    if (button.IndexOf("Separator", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        switch (size)
                        {
                            case ButtonSize.Small:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripSeparator16);
                                break;
                            case ButtonSize.Medium:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripSeparator24);
                                break;
                            case ButtonSize.Large:
                                url = "data:image/gif;base64," + imageToBase64String(ImageResource.toolStripSeparator32);
                                break;
                        }
                    }
                    break;
            }

            return url;
        }

        /// <summary>
        /// ツールバー再計算
        /// </summary>
        private void RecalcToolbutton()
        {
            // Lays out the toolbar children for the current ButtonSize and visibility flags,
            // resetting the texts to 0 and every button to its disabled image. RedrawLayout must
            // run afterwards to set the real page numbers and enable the right buttons. Returns at
            // once if CreateChildControls has not run.
            if (buttonPrintAll == null)
            {
                return;
            }

            // Spacing comes from the button edge. For 38 pixels, buttonSpace is 9 and the first
            // left offset is 38 * 3 / 4 = 28 with integer division. Every element uses
            // position:relative, so each Left is an extra shift from where the inline flow would
            // place it, and the offsets grow along the bar.
            int buttonSize = buttonSizeList[(int)ButtonSize];
            int buttonSpace = buttonSize/4;
            int left = buttonSize * 3 / 4;
            Rectangle btnSize = new Rectangle(left, 0, buttonSize, buttonSize);
            // Buttons under 24 pixels, which in buttonSizeList means only the 20-pixel size, are
            // raised by one pixel.
            if (buttonSize < 24)
            {
                btnSize.Y -= 1;
            }

            if (ToolButtonVisible)
            {
                if (PrintAllButtonVisible)
                {
                    CreateButton(buttonPrintAll, btnSize);
                    // CreateButton left the button disabled. It is enabled again here, while its
                    // image stays gray until RedrawLayout runs.
                    buttonPrintAll.Enabled = true;
                }
                else
                {
                    SetButtonEnable(buttonPrintAll, false);
                    buttonPrintAll.Visible = false;
                }

                if (PrintCurrentButtonVisible)
                {
                    // The print-current button moves one spacing further only when print-all sits
                    // before it: 28 + 9 = 37 for 38-pixel buttons.
                    if (PrintAllButtonVisible)
                    {
                        btnSize.X = left = left + buttonSpace;
                    }
                    CreateButton(buttonPrintCurrent, btnSize);
                    buttonPrintCurrent.Enabled = true;
                }
                else
                {
                    SetButtonEnable(buttonPrintCurrent, false);
                    buttonPrintCurrent.Visible = false;
                }

                // The separator follows the print buttons. left first advances by 9 * 3 / 2 + 1 =
                // 14, reaching 51 for 38-pixel buttons with both print buttons shown, then by a
                // further 13 to 64 for the next element. It is drawn borderless and disabled, so
                // it works only as a divider image.
                if (PrintAllButtonVisible || PrintCurrentButtonVisible)
                {
                    btnSize.X = left = left + (buttonSpace * 3 / 2 + 1);
                    CreateButton(separater, btnSize);
                    separater.BorderWidth = 0;
                    separater.Enabled = false;
                    separater.Visible = true;

                    btnSize.X = left = left + ((buttonSpace * 3 / 2));
                }

                if (FirstButtonVisible)
                {
                    // Each visible navigation button advances left by one spacing, and a hidden
                    // one adds nothing, so later elements close the gap. With everything visible
                    // at 38 pixels, First sits at 64, Prev at 73 and the textbox at 82.
                    CreateButton(buttonFirst, btnSize);
                    buttonFirst.Enabled = true;
                    btnSize.X = left = left + buttonSpace;
                }
                else
                {
                    SetButtonEnable(buttonFirst, false);
                    buttonFirst.Visible = false;
                }
                if (PrevButtonVisible)
                {
                    CreateButton(buttonPrev, btnSize);
                    buttonPrev.Enabled = true;
                    btnSize.X = left = left + buttonSpace;
                }
                else
                {
                    SetButtonEnable(buttonPrev, false);
                    buttonPrev.Visible = false;
                }

                // The textbox starts one pixel below the buttons. When no separator is shown it
                // moves up 2, one more for buttons of 24 pixels and up, and one back for 32 and
                // up; with no navigation buttons at all it moves up a further 3 and 3 for those
                // sizes. Example at 38 pixels with neither: 0 + 1 - 2 - 1 + 1 - 3 - 3 = -7.
                textboxPage.Style["Position"] = "relative";
                int textBoxTop = btnSize.Top;
                textBoxTop += 1;
                if (!separater.Visible)
                {
                    textBoxTop -= 2;
                    if (buttonSize >= 24)
                    {
                        textBoxTop -= 1;
                    }
                    if (buttonSize >= 32)
                    {
                        textBoxTop += 1;
                    }
                    if (!FirstButtonVisible && !PrevButtonVisible && !NextButtonVisible && !LastButtonVisible)
                    {
                        if (buttonSize >= 24)
                        {
                            textBoxTop -= 3;
                        }
                        if (buttonSize >= 32)
                        {
                            textBoxTop -= 3;
                        }
                    }
                }
                textboxPage.Style["Top"] = textBoxTop.ToString() + "px";
                textboxPage.Style["Left"] = btnSize.Left.ToString() + "px";
                // The textbox is two and a third button edges wide and uses half the edge as its
                // font size, so 38-pixel buttons give a width of 38 * 2 + 12 = 88 and a font size
                // of 19. Its text stays 0 until RedrawLayout writes the page number.
                textboxPage.Width = buttonSize * 2 + (buttonSize / 3);
                textboxPage.Height = btnSize.Height;
                textboxPage.Text = "0";
                textboxPage.Font.Size = buttonSize / 2;
                textboxPage.Enabled = true;
                textboxPage.Visible = true;

                // Textbox and label are half a spacing apart, 4 pixels at 38, and the label is 38
                // * 2 + 19 = 95 wide.
                btnSize.X = left = left + (buttonSpace / 2);

                labelTotalPage.Style["Position"] = "relative";
                int labelTop = btnSize.Top;
                labelTotalPage.Style["Top"] = labelTop.ToString() + "px";
                labelTotalPage.Style["Left"] = btnSize.Left.ToString() + "px";
                labelTotalPage.Width = buttonSize * 2 + (buttonSize / 2);
                labelTotalPage.Height = btnSize.Height;
                labelTotalPage.Text = "/ 0";
                labelTotalPage.Font.Size = buttonSize / 2;
                labelTotalPage.Enabled = true;
                labelTotalPage.Visible = true;

                // After the label, Next starts a further half spacing on (90 at 38 pixels with
                // everything shown) and Last one spacing after that (99).
                btnSize.X = left = left + (buttonSpace / 2);

                if (NextButtonVisible)
                {
                    CreateButton(buttonNext, btnSize);
                    buttonNext.Enabled = true;
                    btnSize.X = left = left + buttonSpace;
                }
                else
                {
                    SetButtonEnable(buttonNext, false);
                    buttonNext.Visible = false;
                }
                if (LastButtonVisible)
                {
                    CreateButton(buttonLast, btnSize);
                    buttonLast.Enabled = true;
                    buttonLast.BackColor = Color.Transparent;
                }
                else
                {
                    SetButtonEnable(buttonLast, false);
                    buttonLast.Visible = false;
                }
            }
            else
            {
                // With the toolbar off, every child is disabled and hidden. The separator keeps
                // the hidden state it was created with, because only the visible branch above
                // shows it.
                SetButtonEnable(buttonPrintAll, false);
                buttonPrintAll.Visible = false;
                SetButtonEnable(buttonPrintCurrent, false);
                buttonPrintCurrent.Visible = false;
                SetButtonEnable(buttonFirst, false);
                buttonFirst.Visible = false;
                SetButtonEnable(buttonPrev, false);
                buttonPrev.Visible = false;
                textboxPage.Enabled = false;
                textboxPage.Visible = false;
                labelTotalPage.Enabled = false;
                labelTotalPage.Visible = false;
                SetButtonEnable(buttonNext, false);
                buttonNext.Visible = false;
                SetButtonEnable(buttonLast, false);
                buttonLast.Visible = false;
            }
        }

        /// <summary>
        /// レイアウト再描画
        /// </summary>
        /// <param name="totalPage"></param>
        /// <param name="pageNo"></param>
        private void RedrawLayout(int totalPage, ref int pageNo)
        {
            // Applies the page position to the toolbar. It enables the print buttons when there
            // are pages, clamps pageNo into 1 to totalPage and passes it back, enables or disables
            // the four navigation buttons, and writes the page texts. Does nothing when the
            // toolbar is hidden or the children do not exist yet.
            if (!ToolButtonVisible)
            {
                return;
            }
            if (buttonPrev == null)
            {
                return;
            }

            if (totalPage <= 0)
            {
                // 出力ボタンを使用不可にします。

                if (PrintAllButtonVisible)
                {
                    SetButtonEnable(buttonPrintAll, false);
                }
                if (PrintCurrentButtonVisible)
                {
                    SetButtonEnable(buttonPrintCurrent, false);
                }

            }
            else
            {
                if (PrintAllButtonVisible)
                {
                    SetButtonEnable(buttonPrintAll, true);
                }
                if (PrintCurrentButtonVisible)
                {
                    SetButtonEnable(buttonPrintCurrent, true);
                }
            }

            // The low bound is applied first. So totalPage 0 ends at 0; with 5 pages, a request
            // for 7 becomes 5 and a request for 0 becomes 1.
            if (pageNo < 1)
            {
                pageNo = 1;
            }
            if (pageNo > totalPage)
            {
                pageNo = totalPage;
            }

            // 表示しているページが1の場合
            if (pageNo <= 1)
            {
                // On page 1, First and Prev are disabled; on the last page, Next and Last are. A
                // single-page report meets both conditions and leaves all four disabled. On page 3
                // of 5, neither disabling step applies and both enabling steps below do.
                if (PrevButtonVisible)
                {
                    SetButtonEnable(buttonPrev, false);
                }

                if (FirstButtonVisible)
                {
                    SetButtonEnable(buttonFirst, false);
                }
            }

            // 表示しているページが最終ページの場合
            if (pageNo == totalPage)
            {
                if (NextButtonVisible)
                {
                    SetButtonEnable(buttonNext, false);
                }

                if (LastButtonVisible)
                {
                    SetButtonEnable(buttonLast, false);
                }
            }

            // Enabling is kept separate from disabling, so a middle page gets every shown
            // navigation button enabled, and each call also switches to the colored image.
            if (pageNo > 1)
            {
                // 前のページボタンを使用可にします。
                if (PrevButtonVisible)
                {
                    SetButtonEnable(buttonPrev, true);
                }

                // 先頭のページボタンを使用可にします。
                if (FirstButtonVisible)
                {
                    SetButtonEnable(buttonFirst, true);
                }
            }

            if (pageNo < totalPage)
            {
                // 次のページボタンを使用可にします。
                if (NextButtonVisible)
                {
                    SetButtonEnable(buttonNext, true);
                }

                // 最終のページボタンを使用可にします。
                if (LastButtonVisible)
                {
                    SetButtonEnable(buttonLast, true);
                }
            }

            textboxPage.Text = pageNo.ToString();
            labelTotalPage.Text = " / " + totalPage.ToString();

            // Assigning Width to itself runs its setter again, so the minimum follows any
            // ButtonSize change made since the width was set: 350 becomes 500 after a switch to
            // Large.
            Width = Width;
        }

        /// <summary>
        /// 帳票サイズを設定
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        private string SetTableSize(string table, Size size)
        {
            // Fills placeholder sizes in an HTML page. A zero data-adv-width becomes the paper
            // width. Each zero data-adv-height that is not tied to a header or footer becomes the
            // paper height less a margin, and the remaining zero heights become 21.
            string  html = "";
            int     idx = 0;

            // 幅
            if (table.IndexOf("data-adv-width=\"0\"") >= 0)
            {
                // Every zero width is replaced, not only the first. GetPaperWidth depends on the
                // PagesAttribute and ViewerMode taken from the first page.
                table = table.Replace("data-adv-width=\"0\"", "data-adv-width=\"" + GetPaperWidth().ToString() + "\"");
            }

            // 高さ
            for (int i = 0; i < table.Length; i++)
            {
                // 高さ
                i = table.IndexOf("data-adv-height=\"0\"", i);
                // IndexOf resumes at i on each pass and the loop's i++ then steps past the match,
                // so each zero height is examined once; the loop ends when no match remains.
                if (i < 0)
                {
                    break;
                }

                // A zero height belongs to a header or footer when a "_header"" or "_footer""
                // marker starts within the 50 characters before it. Searching from i - 50 finds
                // the nearest such marker, and the bounds test rejects one found after the height.
                // Those heights are left for the 21 default below.
                idx = table.IndexOf("_header\"", Math.Max(0, i - 50));
                if (!(idx > 0 && i > idx && i < idx + 50))
                {
                    idx = table.IndexOf("_footer\"", Math.Max(0, i - 50));
                    if (!(idx > 0 && i > idx && i < idx + 50))
                    {
                        // A body height is rebuilt around the match: the paper height less 10, or
                        // less 52 when the page contains a header anywhere. With 1122.52 paper
                        // this gives about 1112.52 without a header and about 1070.52 with one.
                        html = table.Substring(0, i);

                        // ヘッダー／フッター
                        if (table.IndexOf("_header\"") < 0)
                        {
                            html += "data-adv-height=\"" + (GetPaperHeight() - 10).ToString() + "\"";
                        }
                        else
                        {
                            html += "data-adv-height=\"" + (GetPaperHeight() - 52).ToString() + "\"";
                        }

                        html += table.Substring(i + "data-adv-height=\"0\"".Length, table.Length - (i + "data-adv-height=\"0\"".Length));

                        table = html;
                    }
                }
            }
            // The header and footer heights skipped above become 21.
            if (table.IndexOf("data-adv-height=\"0\"") >= 0)
            {
                table = table.Replace("data-adv-height=\"0\"", "data-adv-height=\"21\"");
            }

            return table;

        }

        /// <summary>
        /// 印刷用紙の幅を取得
        /// </summary>
        /// <returns>印刷用紙の幅</returns>
        private double GetPaperWidth()
        {
            // Html sizes are used as stored. Svg sizes are points and are scaled by 96/72 to
            // pixels, so 595.3 points become about 793.7. Returns 0 when PagesAttribute is null.
            double pw = 0d;

            if (PagesAttribute != null)
            {
                pw = PagesAttribute.PaperSize.Width;
                if (ViewerMode == PageType.Svg)
                {
                    pw = pw * 96 / 72;
                }
            }

            return pw;
        }

        /// <summary>
        /// プレビューページの幅を取得
        /// </summary>
        /// <returns>プレビューページの幅</returns>
        private double GetPreviewPageWidth()
        {
            // The page is shown at paper width but never wider than the preview area. With Width
            // 600 the area is 588, so paper 793.7 wide is shown 588 wide, paper 500 wide stays
            // 500, and unknown paper (0) uses the whole area.
            double ret = 0d;
            double areaW = 0d;
            double pageW = 0d;

            areaW = GetPreviewAreaWidth();
            pageW = GetPaperWidth();
            if (pageW > 0)
            {
                ret = Math.Min(areaW, pageW);
            }
            else
            {
                ret = areaW;
            }

            return ret;
        }

        /// <summary>
        /// プレビューエリアの幅を取得
        /// </summary>
        /// <returns>プレビューエリアの幅</returns>
        private double GetPreviewAreaWidth()
        {
            // 12 pixels of the control width are kept out of the preview area, so a width of 600
            // gives 588.
            return Width.Value - 12;

        }

        /// <summary>
        /// 無効エリアサイズを取得
        /// </summary>
        /// <returns></returns>
        private double GetInvalidAreaWidth()
        {
            // Half of the horizontal space left beside a narrower page, which centers it: an area
            // of 588 and a page of 500 give 44, and a page that fills the area gives 0.
            double pw = GetPreviewPageWidth();
            double areaW = GetPreviewAreaWidth();
            if (!(pw < areaW))
            {
                return 0;
            }
            return (areaW - pw) / 2;
        }

        /// <summary>
        /// 印刷用紙の高さを取得
        /// </summary>
        /// <returns>印刷用紙の高さ</returns>
        private double GetPaperHeight()
        {
            // Works like GetPaperWidth: Svg heights are scaled from points by 96/72, Html heights
            // are used as stored, and 0 means there are no attributes.
            double ph = 0d;

            if (PagesAttribute != null)
            {
                ph = PagesAttribute.PaperSize.Height;
                if (ViewerMode == PageType.Svg)
                {
                    ph = ph * 96 / 72;
                }
            }

            return ph;
        }

        /// <summary>
        /// プレビューページの高さを取得
        /// </summary>
        /// <returns>プレビューページの高さ</returns>
        private double GetPreviewPageHeight()
        {
            // Limits the shown page height to the preview area, as GetPreviewPageWidth does for
            // width: with a 531-pixel area, a page 1122.52 high is shown 531 high.
            double ret = 0d;
            double areaH = 0d;
            double pageH = 0d;

            areaH = GetPreviewAreaHeight();
            pageH = GetPaperHeight();
            if (pageH > 0)
            {
                ret = Math.Min(areaH, pageH);
            }
            else
            {
                ret = areaH;
            }

            return ret;
        }

        /// <summary>
        /// プレビューエリアの高さを取得
        /// </summary>
        /// <returns>プレビューエリアの高さ</returns>
        private double GetPreviewAreaHeight()
        {
            // Example: a height of 600 with a 57-pixel toolbar gives 600 - 57 - 12 = 531.
            return Height.Value - ToolBarHeight - 12;
        }

        /// <summary>
        /// 無効エリアサイズを取得
        /// </summary>
        /// <returns></returns>
        private double GetInvalidAreaHeight()
        {
            // Height of the gray rows above and below the page in RenderContents. It is half the
            // spare height when the page is shorter than the area (an area of 531 and a page of
            // 400 give 65.5), and a 3-pixel strip otherwise.
            double ph = GetPreviewPageHeight();
            double areaH = GetPreviewAreaHeight();
            if (!(ph < areaH))
            {
                return 3;
            }
            return (areaH - ph) / 2;
        }
        #region ■ 非公開メソッド

        /// <summary>
        /// Finds the element ids that a generated HTML page uses in its CSS selectors, so
        /// CreatePage can rename them. These are the base id after "#vbreport10_S" (or
        /// "#vbreport10_P" when no S form exists), an optional header id, the body id and an
        /// optional footer id. Returns false, with outputs left empty or partly set, when a marker
        /// is missing or an id runs past 10 characters.
        /// </summary>
        private bool GetPageId(string page, ref string id, ref string headerId, ref string footerId)
        {
            id = "";
            headerId = "";
            footerId = "";

            string sid = "";
            string findkey;

            // 基準IDを取得
            int si = page.IndexOf("#vbreport10_S");
            if (si < 0)
            {
                si = page.IndexOf("#vbreport10_P");
                findkey = "#vbreport10_P";
            }
            else
            {
                findkey = "#vbreport10_S";
            }
            if (si < 0)
            {
                return false;
            }

            // The base id ends at the first underscore after the marker's last letter and must end
            // within 10 characters. For example, "#vbreport10_S12_header" gives sid =
            // "vbreport10_S12_", trailing underscore included.
            int ei = page.IndexOf("_", si + findkey.Length - 1);
            if (ei < 0 || (ei - si) > (findkey.Length - 1 + 10))
            {
                return false;
            }

            // IDリストの基準IDから"_"までの文字列が基準となる
            sid = page.Substring(si + 1, ei - si);

            // ヘッダー・フッターの確認
            if (page.Substring(si + 1, ei - si + 6) == sid + "header")
            {
                // A header exists when the six characters after sid at that first position read
                // "header", which in the example gives "vbreport10_S12_header".
                headerId = sid + "header";
            }

            // ボディーIDを取得
            findkey = "#" + sid + "P";
            // The body id is looked for first as sid followed by P ("#vbreport10_S12_P"). Failing
            // that, it is looked for as sid without its underscore followed by a space
            // ("#vbreport10_S12 "), and that key then drops the space so the end search below
            // starts at its last character.
            si = page.IndexOf(findkey);
            if (si < 0)
            {
                // 本体IDを取得
                findkey = "#" + sid.Substring(0, sid.Length - 1) + " ";
                si = page.IndexOf(findkey);
                findkey = findkey.Substring(0, findkey.Length - 1);
            }
            if (si < 0)
            {
                return false;
            }
            // The body id ends at the next space and must stay within 10 characters of the key, so
            // "#vbreport10_S12_P3 {" gives the id "vbreport10_S12_P3".
            ei = page.IndexOf(" ", si + findkey.Length - 1);
            if (ei < 0 || (ei - si) > (findkey.Length - 1 + 10))
            {
                return false;
            }
            id = page.Substring(si + 1, (ei - si) - 1);

            // A footer is reported only when its selector appears after the end of the body id in
            // the text.
            si = page.IndexOf("#" + sid + "footer");
            if (si >= 0 && ei < si)
            {
                footerId = sid + "footer";
            }

            return true;
        }

        /// <summary>
        /// ページID置換
        /// </summary>
        /// <param name="page"></param>
        /// <param name="oldId"></param>
        /// <param name="newId"></param>
        /// <returns></returns>
        private string ReplacePageId(string page, string oldId, string newId)
        {
            // A part the page does not have (an empty id) is not renamed.
            if (oldId == "")
            {
                return page;
            }

            // 印刷用ページID変換
            page = page.Replace("#" + oldId, "#" + newId);
            // Together with the selector replacement above, these lines rename the id in id
            // attributes and in the two TableCreator construction patterns of the page script. All
            // four are plain text replacements, so a longer id that begins with oldId is renamed
            // in the same way.
            page = page.Replace("id=\"" + oldId, "id=\"" + newId);
            page = page.Replace(oldId + "Table = new TableCreator('", newId + "Table = new TableCreator('");
            page = page.Replace("= new TableCreator('" + oldId + "'", "= new TableCreator('" + newId + "'");

            return page;
        }

        private string imageToBase64String(System.Drawing.Image img)
        {
            // Encodes the image as GIF bytes and returns them as base64 for the data URIs built by
            // GetImageUrl. Each call encodes the image again.
            MemoryStream ms = new MemoryStream();
            img.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
            return Convert.ToBase64String(ms.ToArray(), 0, (int)ms.Length);
        }

        /// <summary>
        /// 指定された文字列を圧縮する。
        /// </summary>
        /// <param name="pages">圧縮する文字列リスト</param>
        /// <param name="pagesBinary">圧縮された文字列のバイトデータ</param>
        /// <param name="pagesSize">ページごとのバイトデータのサイズ</param>
        private static void Compress(List<string> pages, out byte[] pagesBinary, out int[] pagesSize)
        {
            // All pages go through one deflate stream, one after another, so the output is a
            // single compressed block. Only the per-page byte counts, taken before compression,
            // allow the pages to be separated again; for example, "ab" and "é" give sizes [2, 2]
            // because é takes two UTF-8 bytes.
            int pageCount;

            MemoryStream compressedStream = new MemoryStream();

            // ページごとのバイト長を保存するリストを作成
            List<int> pagesByteList = new List<int>();

            // leaveOpen is true so that compressedStream can still be read after the compressor is
            // disposed. Disposing the compressor writes the final deflate block, so ToArray must
            // run after this using block ends, not inside it.
            using (DeflateStream compressor = new DeflateStream(compressedStream, CompressionMode.Compress, true))
            {
                pageCount = pages.Count;

                for (int i = 0; i < pageCount; i++)
                {
                    // 指定された文字列をバイト節に変換
                    byte[] source = System.Text.Encoding.UTF8.GetBytes(pages[i]);

                    // 文字列を圧縮
                    compressor.Write(source, 0, source.Length);

                    // 文字列の長さを記録
                    pagesByteList.Add(source.Length);

                    // バイト列を開放
                    source = null;
                }
            }

            // 圧縮された文字列をバイト列に変換
            pagesBinary = compressedStream.ToArray();

            // ページごとの文字列の長さをセット
            pagesSize = pagesByteList.ToArray();

            compressedStream.Close();
            compressedStream = null;
        }

        /// <summary>
        /// 指定した文字列を解凍する。
        /// </summary>
        /// <param name="sourceByte">圧縮されている文字列</param>
        /// <param name="pagesSize">ページごとのバイトデータのサイズ</param>
        /// <param name="pages">解凍された文字列</param>
        private static void Decompress(byte[] sourceByte, int[] pagesSize, ref List<string> pages)
        {
            // Inflates the whole block into memory, then cuts it into pages by the byte counts in
            // pagesSize and decodes each slice as UTF-8. pages is replaced with a new list first,
            // so a null sourceByte returns an empty list. pagesSize must not be null, and its
            // counts must match what Compress recorded or the pages split at the wrong places.
            MemoryStream inflatedStream = new MemoryStream();
            pages = new List<string>();

            if (sourceByte == null)
                return;

            MemoryStream compressedStream = new MemoryStream(sourceByte);

            using (DeflateStream decompressor = new DeflateStream(compressedStream, CompressionMode.Decompress, true))
            {
                // Reads in 1 KB chunks until Read returns 0, which marks the end of the deflate
                // data.
                byte[] buffer = new byte[1024];

                while (true)
                {
                    int read = decompressor.Read(buffer, 0, buffer.Length);
                    if (read == 0)
                    {
                        break;
                    }
                    inflatedStream.Write(buffer, 0, read);
                }
                buffer = null;
            }

            compressedStream.Close();
            compressedStream = null;

            // 読み込み位置を先頭に戻す。
            inflatedStream.Position = 0;

            // 文字列を解凍する。
            long pageCount = pagesSize.Length;
            // Each slice is read from the shared stream position in turn, so pages come back in
            // the order they were written. Because the sizes are in bytes, a multi-byte character
            // is never cut in half while the sizes match.
            for (int i = 0; i < pageCount; i++)
            {
                byte[] page = new byte[pagesSize[i]];
                inflatedStream.Read(page, 0, pagesSize[i]);

                pages.Add(System.Text.Encoding.UTF8.GetString(page));
            }

            inflatedStream.Close();
            inflatedStream = null;
        }
        /// <summary>
        /// TOOLBARのHTMLを作成します。
        /// </summary>
        /// <returns>HTML文字列</returns>
        private string CreateToolBarHtml()
        {
            // Writes the toolbar markup by hand for the ScriptManager path, where the children are
            // never added to Controls and so cannot render themselves. Names use ClientID plus "$"
            // and ids use ClientID plus "_", matching the ids GetScriptDescriptors passes on.
            // Positions, images and texts come from the children, so RecalcToolbutton and
            // RedrawLayout must have run first.
            string html = "";
            string namePrefix = this.ClientID + "$";
            string idPrefix = this.ClientID + "_";
            if (!ToolButtonVisible)
            {
                return html;
            }

            html += "\n";
            if (PrintAllButtonVisible)
            {
                html += "    <input type=\"image\" name=\"" + namePrefix + buttonPrintAll.ID + "\" id=\"" + idPrefix + buttonPrintAll.ID + "\" title=\"" + buttonPrintAll.ToolTip + "\" ";
                html += "class=\"imageButton\" ";
                html += "src=\"" + buttonPrintAll.ImageUrl + "\" ";
                html += "align=\"absmiddle\" style=\"Position:relative; ";
                html += "Top:" + buttonPrintAll.Style["Top"].ToString() + "; Left:" + buttonPrintAll.Style["Left"].ToString() + ";\" />";
            }
            if (PrintCurrentButtonVisible)
            {
                html += "<input type=\"image\" name=\"" + namePrefix + buttonPrintCurrent.ID + "\" id=\"" + idPrefix + buttonPrintCurrent.ID + "\" title=\"" + buttonPrintCurrent.ToolTip + "\" ";
                html += "class=\"imageButton\" ";
                html += "src=\"" + buttonPrintCurrent.ImageUrl + "\" ";
                html += "align=\"absmiddle\" style=\"Position:relative; ";
                html += "Top:" + buttonPrintCurrent.Style["Top"].ToString() + "; Left:" + buttonPrintCurrent.Style["Left"].ToString() + ";\" />";
            }
            if (PrintAllButtonVisible || PrintCurrentButtonVisible)
            {
                html += "<input type=\"image\" name=\"" + namePrefix + separater.ID + "\" id=\"" + idPrefix + separater.ID + "\" disabled=\"disabled\" ";
                html += "src=\"" + separater.ImageUrl + "\" ";
                html += "align=\"absmiddle\" style=\"border-color:#FFFFFF;border-width:1px;border-style:None;Position:relative;";
                html += "Top:" + separater.Style["Top"].ToString() + "; Left:" + separater.Style["Left"].ToString() + ";\" />";
            }
            if (FirstButtonVisible)
            {
                html += "<input type=\"image\" name=\"" + namePrefix + buttonFirst.ID + "\" id=\"" + idPrefix + buttonFirst.ID + "\" title=\"" + buttonFirst.ToolTip + "\" ";
                html += "class=\"imageButton\" ";
                html += "src=\"" + buttonFirst.ImageUrl + "\" ";
                html += "align=\"absmiddle\" style=\"Position:relative; ";
                html += "Top:" + buttonFirst.Style["Top"].ToString() + "; Left:" + buttonFirst.Style["Left"].ToString() + ";\" />";
            }
            if (PrevButtonVisible)
            {
                html += "<input type=\"image\" name=\"" + namePrefix + buttonPrev.ID + "\" id=\"" + idPrefix + buttonPrev.ID + "\" title=\"" + buttonPrev.ToolTip + "\" ";
                html += "class=\"imageButton\" ";
                html += "src=\"" + buttonPrev.ImageUrl + "\" ";
                html += "align=\"absmiddle\" style=\"Position:relative; ";
                html += "Top:" + buttonPrev.Style["Top"].ToString() + "; Left:" + buttonPrev.Style["Left"].ToString() + ";\" />";
            }

            // The textbox and the total label are always written while the toolbar is on; their
            // value and text come from RedrawLayout, for example "3" and " / 5".
            html += "<input type=\"text\" name=\"" + namePrefix + textboxPage.ID + "\" id=\"" + idPrefix + textboxPage.ID + "\" title=\"" + textboxPage.ToolTip + "\" value=\"" + textboxPage.Text + "\" ";
            html += "style=\"border-style:None;font-family:" + textboxPage.Font.Name.ToString() + ";";
            html += "font-size:" + textboxPage.Font.Size.ToString() + ";height:" + textboxPage.Height.ToString() + ";width:" + textboxPage.Width.ToString() + ";text-align:right;Position:relative;";
            html += "Top:" + textboxPage.Style["Top"].ToString() + "; Left:" + textboxPage.Style["Left"].ToString() + ";\" />";
            html += "<span id=\"" + idPrefix + labelTotalPage.ID + "\" title=\"" + labelTotalPage.ToolTip + "\" ";
            html += "style=\"display:inline-block;border-style:None;font-family:" + labelTotalPage.Font.Name.ToString() + ";";
            html += "font-size:" + labelTotalPage.Font.Size.ToString() + ";height:" + labelTotalPage.Height.ToString() + ";width:" + labelTotalPage.Width.ToString() + ";text-align:left;vertical-align:bottom;Position:relative;";
            html += "Top:" + labelTotalPage.Style["Top"].ToString() + "; Left:" + labelTotalPage.Style["Left"].ToString() + ";\">";
            html += labelTotalPage.Text + "</span>";
            if (NextButtonVisible)
            {
                html += "<input type=\"image\" name=\"" + namePrefix + buttonNext.ID + "\" id=\"" + idPrefix + buttonNext.ID + "\" title=\"" + buttonNext.ToolTip + "\" ";
                html += "class=\"imageButton\" ";
                html += "src=\"" + buttonNext.ImageUrl + "\" ";
                html += "align=\"absmiddle\" style=\"Position:relative; ";
                html += "Top:" + buttonNext.Style["Top"].ToString() + "; Left:" + buttonNext.Style["Left"].ToString() + ";\" />";
            }
            if (LastButtonVisible)
            {
                html += "<input type=\"image\" name=\"" + namePrefix + buttonLast.ID + "\" id=\"" + idPrefix + buttonLast.ID + "\" title=\"" + buttonLast.ToolTip + "\" ";
                html += "class=\"imageButton\" ";
                html += "src=\"" + buttonLast.ImageUrl + "\" ";
                html += "align=\"absmiddle\" style=\"Position:relative; ";
                html += "Top:" + buttonLast.Style["Top"].ToString() + "; Left:" + buttonLast.Style["Left"].ToString() + ";\" />";
            }
            html += "\n";

            return html;
        }

        /// <summary>
        /// 帳票ページを作成する
        /// </summary>
        /// <param name="printAllFlg"></param>
        /// <returns></returns>
        private string CreatePage(int printAllFlg)
        {
            // Produces the report markup for the preview cell. Without a ScriptManager it emits
            // the current page inside the print-parent div, plus a renamed copy of every page when
            // printAllFlg is 1. With a ScriptManager it emits every page in its own div and
            // displays only the current one. Returns an empty string when there are no pages.
            List<string> pages = null;
            int pageNo = 0;
            Size psize = new Size(0, 0);
            string html = "";

            if (TotalPage > 0)
            {
                pages = Pages;
                pageNo = ViewPage;
            }
            else
            {
                return "";
            }

            // A stored ViewPage of 0 is read as page 1.
            if (pageNo == 0)
            {
                pageNo = 1;
            }
            if (Width.Value > 0 || Height.Value > 0)
            {
                // psize is the control size less 6 pixels, and it only decides whether
                // SetTableSize runs; a zero width and height leave the pages untouched.
                psize = new Size((int)Width.Value - 6, (int)Height.Value - 6);
            }

            PageType viewerMode = ViewerMode;
            if (!this.useScriptManager)
            {
                try
                {
                    // The current page sits inside the print-parent div, which the print-current
                    // script copies, and its ids are left unchanged.
                    html += "<div id=\"" + jsPrintParentID + "\" >\n";
                    string shownPage = pages[pageNo - 1];

                    // サイズ変更
                    if (viewerMode == PageType.Html)
                    {
                        if (psize.Width > 0 || psize.Height > 0)
                        {
                            shownPage = SetTableSize(shownPage, psize);
                        }
                    }

                    html += shownPage + "\n";
                    html += "</div>\n";

                    // 全ページ印刷
                    if (printAllFlg == 1)
                    {
                        // The print-all copy gets the ids vbreport10_PrintAll1,
                        // vbreport10_PrintAll2 and so on, with matching _header and _footer ids,
                        // so its selectors and script objects do not collide with the shown page
                        // that is also in the document. These copies are not passed through
                        // SetTableSize. Pages after the first are wrapped in VBReport_PageBreak
                        // divs, which the emitted style starts on a new printed sheet.
                        html += "<div id=\"VBReport_PrintAllBody\">\n";

                        // 各ページ
                        for (int i = 1; i <= pages.Count; i++)
                        {
                            string printPage = pages[i - 1];
                            // 表示モードがHTMLの場合
                            if (viewerMode == PageType.Html)
                            {
                                // ページＩＤを取得
                                string id = "";
                                string headerId = "";
                                string footerId = "";
                                GetPageId(printPage, ref id, ref headerId, ref footerId);

                                // 印刷用ページＩＤを作成
                                string newId = "vbreport10_PrintAll" + i.ToString();

                                // 印刷用ページＩＤ変換
                                printPage = ReplacePageId(printPage, headerId, newId + "_header");
                                printPage = ReplacePageId(printPage, footerId, newId + "_footer");
                                printPage = ReplacePageId(printPage, id, newId);
                            }

                            if (i == 1)
                            {
                                html += printPage + "\n";
                            }
                            else
                            {
                                html += "<div class=\"VBReport_PageBreak\">\n";
                                html += printPage + "\n";
                                html += "</div>\n";
                            }
                        }

                        html += "</div>\n";
                    }
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    // 全ページの表示を作成
                    bool pageStart = false;
                    // Every page is written in its own div, named from the print-parent id and the
                    // page number, and only the current page's div is displayed.
                    for (int i = 1; i <= pages.Count; i++)
                    {
                        // ページ表示領域
                        html += "<div id=\"" + jsPrintParentID + "_Page" + i.ToString() + "\" style=\"margin: 0px auto; padding: 0px; overflow: hidden; ";
                        // 印刷対象ページ
                        if (i == pageNo)
                        {
                            html += "display: block; \">\n";
                            pageStart = true;
                        }
                        // 印刷対象ページが無い場合は最終ページを表示します。
                        else if (i < pages.Count || pageStart)
                        {
                            // When ViewPage is beyond the page count, no earlier div was
                            // displayed, so the last page is shown instead; 3 pages with ViewPage
                            // 5 show page 3.
                            html += "display: none; \">\n";

                        }
                        else if (!pageStart)
                        {
                            html += "display: block; \">\n";
                            pageStart = true;
                        }

                        string page = pages[i - 1];

                        // 表示モードがHTMLの場合
                        if (viewerMode == PageType.Html)
                        {
                            // サイズ変更
                            if (psize.Width > 0 || psize.Height > 0)
                            {
                                page = SetTableSize(page, psize);
                            }

                            // ページＩＤを取得
                            string id = "";
                            string headerId = "";
                            string footerId = "";
                            // On this path each page is resized first and then renamed to
                            // vbreport10_Ajax_P1, vbreport10_Ajax_P2 and so on, so pages that are
                            // all present at once get distinct selectors and script objects.
                            GetPageId(page, ref id, ref headerId, ref footerId);

                            // 印刷用ページＩＤを作成
                            string newId = "vbreport10_Ajax_P" + i.ToString();

                            // ページＩＤ変換
                            page = ReplacePageId(page, headerId, newId + "_header");
                            page = ReplacePageId(page, footerId, newId + "_footer");
                            page = ReplacePageId(page, id, newId);
                        }

                        html += page + "\n";
                        html += "</div>\n";
                    }
                }
                catch
                {
                }
            }

            return html;
        }

        #endregion


        #endregion

        #region <パブリックメソッド>

        /// <summary>
        /// ビューアの内容をクリアします。
        /// </summary>
        public void Clear()
        {
            // Has the same effect as assigning null to Pages: the stored pages are removed and
            // ViewPage returns to 1, while ViewerMode and the paper attributes stay until the next
            // assignment.
            ClearPage();
        }

        #endregion

        #region <イベント発生メソッド>
        #endregion

        #region <オーバーライドメソッド>

        /// <summary>
        /// コントロールの階層を作成します。
        /// </summary>
        protected override void CreateChildControls()
        {
            // スクリプトマネージャの有無確認 ジャンプ処理に使う
            if (!DesignMode && Page != null && ScriptManager.GetCurrent(Page) != null)
            {
                // The rendering path is fixed here, while the children are built: a ScriptManager
                // on the page outside design mode selects the client-script path, and the designer
                // always gets the postback path.
                useScriptManager = true;
            }
            else
            {
                useScriptManager = false;
            }

            #region ボタンインスタンス作成

            // 全ての頁を印刷
            buttonPrintAll = new ImageButton();
            // Most children start hidden with view state off, because RecalcToolbutton and
            // RedrawLayout set their visibility, position and images on every render. Their IDs
            // are the keys that GetImageUrl and Button_Click switch on.
            buttonPrintAll.ID = "buttonPrintAll";
            buttonPrintAll.ToolTip = "全ページを印刷";
            buttonPrintAll.Visible = false;
            buttonPrintAll.EnableViewState = false;
            buttonPrintAll.CssClass = "imageButton";

            // 表示頁（現在頁）を印刷
            buttonPrintCurrent = new ImageButton();
            buttonPrintCurrent.ID = "buttonPrintCurrent";
            buttonPrintCurrent.ToolTip = "現在のページを印刷";
            buttonPrintCurrent.Visible = false;
            buttonPrintCurrent.EnableViewState = false;
            buttonPrintCurrent.CssClass = "imageButton";

            // セパレーター
            separater = new ImageButton();
            // The separator's ID contains "Separator", which GetImageUrl matches to give it the
            // divider image.
            separater.ID = "advRptSeparator";
            separater.Enabled = false;
            separater.Visible = false;

            // 先頭頁へ
            buttonFirst = new ImageButton();
            buttonFirst.ID = "buttonFirst";
            buttonFirst.ToolTip = "先頭ページへ";
            buttonFirst.Visible = false;
            buttonFirst.EnableViewState = false;
            buttonFirst.CssClass = "imageButton";

            // 前頁へ
            buttonPrev = new ImageButton();
            buttonPrev.ID = "buttonPrev";
            buttonPrev.ToolTip = "前ページへ";
            buttonPrev.CssClass = "imageButton";
            buttonPrev.Visible = false;
            buttonPrev.EnableViewState = false;


            // テキスト
            textboxPage = new TextBox();
            textboxPage.ID = "textboxPage";
            textboxPage.ToolTip = "現在ページ";
            textboxPage.Style["text-align"] = "right";
            textboxPage.AutoPostBack = false;
            textboxPage.TextMode = TextBoxMode.SingleLine;
            textboxPage.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
            textboxPage.Font.Name = "Meiryo UI";
            textboxPage.EnableViewState = false;

            // 総ページ数
            labelTotalPage = new Label();
            labelTotalPage.ID = "labelTotalPage";
            labelTotalPage.ToolTip = "総ページ数";
            labelTotalPage.Style["text-align"] = "left";
            labelTotalPage.Style["vertical-align"] = "bottom";
            labelTotalPage.Font.Name = "Meiryo UI";
            labelTotalPage.BorderStyle = System.Web.UI.WebControls.BorderStyle.None;
            labelTotalPage.Visible = false;

            // 次頁へ
            buttonNext = new ImageButton();
            buttonNext.ID = "buttonNext";
            buttonNext.ToolTip = "次ページへ";
            buttonNext.Visible = false;
            buttonNext.EnableViewState = false;
            buttonNext.CssClass = "imageButton";

            // 最終頁へ
            buttonLast = new ImageButton();
            buttonLast.ID = "buttonLast";
            buttonLast.ToolTip = "最終ページへ";
            buttonLast.Visible = false;
            buttonLast.EnableViewState = false;
            buttonLast.CssClass = "imageButton";

            #endregion

            #region コントロールの追加
            // Children are added to Controls and wired to handlers only without a ScriptManager.
            // On the other path they only hold positions, images and ids for CreateToolBarHtml and
            // GetScriptDescriptors, and raise no events.
            if (!useScriptManager)
            {
                this.Controls.Add(buttonPrintAll);
                this.Controls.Add(buttonPrintCurrent);
                this.Controls.Add(separater);
                this.Controls.Add(buttonFirst);
                this.Controls.Add(buttonPrev);
                this.Controls.Add(textboxPage);
                this.Controls.Add(labelTotalPage);
                this.Controls.Add(buttonNext);
                this.Controls.Add(buttonLast);

                buttonPrintAll.Click += new ImageClickEventHandler(this.ViewerButton_Click);
                buttonPrintCurrent.Click += new ImageClickEventHandler(this.ViewerButton_Click);
                buttonFirst.Click += new ImageClickEventHandler(this.ViewerButton_Click);
                buttonPrev.Click += new ImageClickEventHandler(this.ViewerButton_Click);
                textboxPage.TextChanged += new EventHandler(this.TextBox_TextChanged);
                buttonNext.Click += new ImageClickEventHandler(this.ViewerButton_Click);
                buttonLast.Click += new ImageClickEventHandler(this.ViewerButton_Click);

                // AutoPostBack makes a typed page number post back at once, and
                // TextBox_TextChanged then moves to that page.
                textboxPage.AutoPostBack = true;
            }
            else
            {
                textboxPage.AutoPostBack = false;
            }

            #endregion

            base.CreateChildControls();

        }

        protected override void OnPreRender(EventArgs e)
        {
            // ScriptControl's PreRender registers the control with the ScriptManager and throws
            // when there is none; catching that keeps the page working and leaves the control on
            // the postback rendering path.
            try
            {
                base.OnPreRender(e);
            }
            catch
            {
                this.useScriptManager = false;
            }
        }

        /// <summary>
        /// コントロールをレンダリングします。
        /// </summary>
        /// <param name="writer">レンダリング先の HTML ライター。</param>
        protected override void Render(HtmlTextWriter writer)
        {
            try
            {
                // The postback path writes the tag and contents directly, because the base
                // ScriptControl.Render also registers the script descriptors, which needs a
                // ScriptManager. Any exception while rendering is swallowed and only clears the
                // flag, so output written before the failure stays and the rest is missing.
                if (!this.useScriptManager)
                {
                    // Without a ScriptManager there are no script descriptors to register.
                    RenderBeginTag(writer);
                    RenderContents(writer);
                    RenderEndTag(writer);
                    return;
                }
                base.Render(writer);
            }
            catch
            {
                this.useScriptManager = false;
            }
        }

        #region ■ コントロールコンテンツのレンダリング

        /// <summary>
        /// コントロールコンテンツのレンダリングを行います。
        /// </summary>
        /// <param name="writer">レンダリング先のHTMLライター。</param>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Writes, in order, a style block for the image buttons, the print script when there
            // are pages, the toolbar, and a three-by-three frame whose center cell holds
            // CreatePage's output. Layout is recalculated first, so the toolbar shows the ViewPage
            // chosen by any postback event handled earlier in the request.
            string html = "";
            string jsStr = "";
            string btnStr = "";
            string tablePageStr = "";
            int printAllFlg = 0;
            int totalPage = 0;
            int viewPage = 0;

            bool toolButtonVisible = ToolButtonVisible;
            bool borderVisible = BorderVisible;
            string htmlBorderColor = System.Drawing.ColorTranslator.ToHtml(this.BorderColor);
            string htmlBorderStyle = BorderStyle.ToString().ToLower();
            string htmlBorderWidth = BorderWidth.ToString();

            // The print-parent id is built lazily here and in GetScriptDescriptors from the same
            // ClientID, so whichever runs first, both produce the same id.
            if (jsPrintParentID == null || jsPrintParentID == "")
            {
                jsPrintParentID = this.ClientID + "_PrintParent";
            }

            #region ■ 表示更新

            // ツールボタンが設定されている場合
            //   表示中のページや状態を見て画像を反映させます。
            // ツールボタンが設定されていない場合
            //   ボタンには画像を設定しません。
            //   レイアウトを再計算します。
            RecalcToolbutton();

            // 表示中のページと更新フラグを取得
            totalPage = TotalPage;
            if (totalPage > 0)
            {
                // With pages present, the stored ViewPage is clamped for display only, and the
                // clamped value is not saved.
                viewPage = ViewPage;

                // レイアウトの再計算
                RedrawLayout(totalPage, ref viewPage);

                // The print-all request is used up here: this render emits the print-all markup
                // and script, and clearing the flag keeps a later render in the same request from
                // repeating it.
                printAllFlg = printAllPage ? 1 : 0;
                printAllPage = false;
            }

            #endregion

            #region ■ ボタンのスクリプト作成

            html += "\n";
            html += "    <style type=\"text/css\">\n";
            html += "        .imageButton {\n";
            html += "            background-color: #eeeeee; \n";
            html += "            border: 1px solid #eeeeee; \n";
            html += "            Position: relative;\n";
            html += "            display: inline-block; \n";
            html += "        }\n";
            html += "        .imageButton img {\n";
            html += "            vertical-align: bottom; \n";
            html += "        }\n";
            // The hover highlight is emitted only when there are pages to navigate or print.
            if (totalPage > 0)
            {
                html += "        .imageButton:hover {\n";
                html += "            opacity: 0.7; \n";
                html += "            border: 1px solid #0092DC; \n";
                html += "            cursor: pointer; \n";
                html += "        }\n";
            }
            html += "    </style>\n";
            writer.Write(html);

            // The print script is left out in the designer and when there are no pages. The jQuery
            // ready handler binds print-current and, on the postback path after a print-all click,
            // prints once the window has loaded.
            if (totalPage > 0 &&  !this.DesignMode)
            {
                #region ■ JavaScriptの作成

                // ボタンID
                if (buttonPrintAll != null)
                {
                    jsPrintAllPageID = this.ClientID + "_" + buttonPrintAll.ID;
                }
                else
                {
                    jsPrintAllPageID = this.ClientID + "_" + "buttonPrintAll";
                }
                if (buttonPrintCurrent != null)
                {
                    jsPrintCurrentPageID = this.ClientID + "_" + buttonPrintCurrent.ID;
                }
                else
                {
                    jsPrintCurrentPageID = this.ClientID + "_" + "buttonPrintCurrent";
                }

                jsStr += "    <style type=\"text/css\">\n";
                jsStr += "        .VBReport_PageOff { display:none; }\n";
                jsStr += "        .VBReport_PageBreak { page-break-before: always; }\n";
                jsStr += "    </style>\n";
                jsStr += "    <script type=\"text/javascript\">\n";
                jsStr += "        var printPageCount = 0;\n";
                jsStr += "        $(function() {\n";

                // 全ページ
                if (printAllFlg == 1 && this.useScriptManager == false)
                {
                    // Print-all copies the VBReport_PrintAllBody markup into a new div at the end
                    // of body, hides every other element with the VBReport_PageOff class and
                    // prints. It then removes both divs and the class so the page returns to its
                    // previous state.
                    jsStr += "            // 全ページ印刷\n";
                    jsStr += "            $(window).load(function () {\n";
                    jsStr += "                var data = $('#VBReport_PrintAllBody').html();\n";
                    jsStr += "                $('body').append('<div id=\"VBReport_PrintBody\"></div>');\n";
                    jsStr += "                $('#VBReport_PrintBody').append(data);\n";
                    jsStr += "                try {\n";
                    jsStr += "                    $('body *:not(#VBReport_PrintBody,#VBReport_PrintBody *)').addClass('VBReport_PageOff');\n";
                    jsStr += "                }\n";
                    jsStr += "                catch (e) {\n";
                    jsStr += "                }\n";
                    jsStr += "                window.print();\n";
                    jsStr += "                $('#VBReport_PrintAllBody').remove();\n";
                    jsStr += "                $('#VBReport_PrintBody').remove();\n";
                    jsStr += "                $('.VBReport_PageOff').removeClass('VBReport_PageOff');\n";
                    jsStr += "                return false;\n";
                    jsStr += "            });\n";
                }

                // 範囲印刷
                jsStr += "            // 範囲印刷\n";
                // Print-current copies the print-parent div's markup and strips up to three script
                // blocks, since jQuery's append would run them again. Splitting 'scr' + 'ipt'
                // keeps these strings from closing the surrounding script element, and end + 9
                // skips the nine characters of the closing tag.
                jsStr += "            $('#" + jsPrintCurrentPageID + "').click(function () {\n";
                jsStr += "                var data = $('#" + jsPrintParentID + "').html();\n";
                jsStr += "                var start; var end; var excerpt = '';\n";
                jsStr += "                for (i = 0; i < 3; i++) {\n";
                jsStr += "                    start = data.indexOf('<scr' + 'ipt type=\"text/javascript\">');\n";
                jsStr += "                    end = data.indexOf('</scr' + 'ipt>');\n";
                jsStr += "                    if (start >= 0) {\n";
                jsStr += "                        excerpt = data.substring(0, start);\n";
                jsStr += "                        excerpt += data.substring(end + 9, data.length);\n";
                jsStr += "                        data = excerpt;\n";
                jsStr += "                    } else {\n";
                jsStr += "                        break;\n";
                jsStr += "                    }\n";
                jsStr += "                }\n";

                // In Svg mode the print div is sized to the preview page less 4 pixels, for
                // example 584 by 527 when the preview page is 588 by 531.
                if (ViewerMode == PageType.Html)
                {
                    jsStr += "                $('body').append('<div id=\"VBReport_PrintBody\" style=\"margin: 0px; padding: 0px;\"></div>');\n";
                }
                else
                {
                    int exMargin = 4;
                    jsStr += "                $('body').append('<div id=\"VBReport_PrintBody\" style=\"margin: 0px; padding: 0px; width: " +
                        (GetPreviewPageWidth() - exMargin).ToString () + "px; height: " + 
                        (GetPreviewPageHeight() - exMargin).ToString () + "px;\"></div>');\n";
                }
                jsStr += "                $('#VBReport_PrintBody').append(data);\n";
                jsStr += "                try {\n";
                jsStr += "                    $('body *:not(#VBReport_PrintBody,#VBReport_PrintBody *)').addClass('VBReport_PageOff');\n";
                jsStr += "                }\n";
                jsStr += "                catch (e) {\n";
                jsStr += "                }\n";
                jsStr += "                window.print();\n";
                jsStr += "                $('#VBReport_PrintBody').remove();\n";
                jsStr += "                $('.VBReport_PageOff').removeClass('VBReport_PageOff');\n";
                // Returning false from a jQuery handler cancels the default action, so clicking
                // the print-current image button prints without submitting the form.
                jsStr += "                return false;\n";
                jsStr += "            });\n";
                jsStr += "        });\n";

                jsStr += "    </script>\n";
                #endregion
            }
            writer.Write(jsStr);

            #endregion

            #region ■ ツールバー

            if (toolButtonVisible)
            {
                // テーブル作成
                btnStr = "";
                // The toolbar div is ToolBarHeight tall, the same height the frame subtracts
                // below. The bordered table is used only when a border style is set and borders
                // are on.
                btnStr += "    <div style=\"width: 100%; height: " + ToolBarHeight.ToString() + "px; \">\n";
                if (BorderStyle != HtmlBorderStyle.NotSet && borderVisible != false)
                {
                    btnStr += "        <table style=\"background-color: #999999; border-spacing: 1px; border-color: " + htmlBorderColor + "; border-width: " + htmlBorderWidth + "; border-style: " + htmlBorderStyle + "; width: 100%; height: 100%\">\n";
                }
                else
                {
                    btnStr += "        <table style=\"background-color: #999999; border-spacing: 0px; width: 100%; height: 100%\">\n";
                }
                btnStr += "            <tr style=\"background-color: #eeeeee; width: 100%; height: 100%\">\n";
                btnStr += "                <td>";
                writer.Write(btnStr);

                // The ScriptManager path writes the hand-built markup because its children were
                // never added to Controls, and the postback path lets the real children render so
                // their postbacks and events work.
                if (this.useScriptManager)
                {
                    // ボタン作成
                    btnStr = CreateToolBarHtml();

                    // ボタン書き込み
                    writer.Write(btnStr);
                }
                else
                {
                    this.RenderChildren(writer);

                }

                btnStr = "";
                btnStr += "</td>\n";
                btnStr += "            </tr>\n";
                btnStr += "        </table>\n";
                // ツールバー終了
                btnStr += "    </div>\n";
                writer.Write(btnStr);
            }
            else
            {
                // ボタン書き込み
                this.RenderChildren(writer);
            }
            #endregion

            #region ■ 枠
            tablePageStr += "\n";

            // 枠（外枠）
            double dblW = Width.Value;
            // Example: Width 600, Height 600, a 57-pixel toolbar and a visible 1-pixel border give
            // a 598 by 542 preview div; the border is subtracted twice from the width but only
            // once from the height.
            double dblH = Height.Value - ToolBarHeight;
            string borderStr = "";
            if (BorderStyle != HtmlBorderStyle.NotSet)
            {
                if (borderVisible)
                {
                    borderStr = " border-spacing: 1px; border-color: " + htmlBorderColor + "; border-width: " + htmlBorderWidth + "; border-style: " + htmlBorderStyle + ";";
                    dblW -= Convert.ToInt32(BorderWidth.Value) * 2;
                    dblH -= Convert.ToInt32(BorderWidth.Value);
                }
            }

            // 枠（プレビュー表示領域）
            tablePageStr += "    <div id=\"" + jsPrintParentID + "_PreviewArea\" style=\"width: " + dblW.ToString() + "px; height:" + dblH.ToString() + "px; overflow-x: auto; overflow-y: auto; " + borderStr + " \">\n";
            // 枠（プレビュー表示領域）
            tablePageStr += "        <table style=\"background-color: #999999; border-spacing: 0px; ";
            tablePageStr += "width: 100%; height: 100%; margin: 0; padding: 0; \">\n";

            // 枠（表示上部無効エリア）
            tablePageStr += "            <tr style=\"background-color: #ffffff; height:" + GetInvalidAreaHeight().ToString() + "px \" align=\"center\">\n";
            // The top and bottom rows take their height from GetInvalidAreaHeight, so a short page
            // is centered vertically, and the gray side cells fill the width around the center
            // cell.
            tablePageStr += "                <td style=\"background-color: #999999; border-style: none; overflow: hidden; margin: 0px auto; \"></td>\n";
            tablePageStr += "                <td style=\"background-color: #999999; border-style: none; overflow: hidden; margin: 0px auto; \"></td>\n";
            tablePageStr += "                <td style=\"background-color: #999999; border-style: none; overflow: hidden; margin: 0px auto; \"></td>\n";
            tablePageStr += "            </tr>\n";

            // 枠（表示中央有効エリア）
            tablePageStr += "            <tr style=\"background-color: #ffffff; \" >\n";
            // 枠（表示左側無効エリア）
            tablePageStr += "                <td style=\"background-color: #999999; border-style: none; overflow: hidden; margin: 0px auto; \"></td>\n";
            // 枠（プレビュー表示領域）
            if (totalPage == 0)
            {
                // With no pages the center cell stays gray and empty, since CreatePage returns an
                // empty string; otherwise the cell is as wide as the preview page.
                tablePageStr += "                <td style=\"background-color: #999999; border-width: 0px; border-style: none; overflow: hidden; margin: 0px auto; \">\n";
            }
            else
            {
                tablePageStr += "                <td style=\"border-color:#999999; border-width: 0px; border-style: none; overflow: hidden; margin: 0px auto; padding: 0px; width: " + GetPreviewPageWidth().ToString() + "px; \">\n";
            }

            // 帳票
            tablePageStr += CreatePage(printAllFlg);

            // 枠（表示右側無効エリア）
            tablePageStr += "                </td>\n";

            tablePageStr += "                <td style=\"background-color: #999999; border-style: none; overflow: hidden; margin: 0px auto; \"></td>\n";
            tablePageStr += "            </tr>\n";

            // 枠（表示下部無効エリア）
            tablePageStr += "            <tr style=\"background-color: #ffffff; height:" + GetInvalidAreaHeight().ToString() + "px \" align=\"center\">\n";
            tablePageStr += "                <td style=\"background-color: #999999; border-style: none; overflow: hidden; margin: 0px auto; \"></td>\n";
            tablePageStr += "                <td style=\"background-color: #999999; border-style: none; overflow: hidden; margin: 0px auto; \"></td>\n";
            tablePageStr += "                <td style=\"background-color: #999999; border-style: none; overflow: hidden; margin: 0px auto; \"></td>\n";
            tablePageStr += "            </tr>\n";
            tablePageStr += "        </table>\n";
            // テーブル終了
            tablePageStr += "    </div>\n";
            writer.Write(tablePageStr);

            #endregion
        }
        #endregion

        /// <summary>
        /// JavaScriptライブラリへの参照リストを取得します。
        /// </summary>
        /// <returns>スクリプト参照。</returns>
        protected override IEnumerable<ScriptReference> GetScriptReferences()
        {
            // Points the ScriptManager at the client script embedded in this assembly and declared
            // by the WebResource attribute at the top of the file, so the resource name must match
            // in both places.
            yield return new ScriptReference("JalvoRia.VBReport.Web.ViewerClientControl.js", this.GetType().Assembly.FullName);
        }

        /// <summary>
        /// スクリプト コントロールの説明オブジェクトを取得します。
        /// </summary>
        /// <returns>スクリプト コントロールの説明を保持する ScriptControlDescriptor オブジェクトのコレクション。</returns>
        protected override IEnumerable<ScriptDescriptor> GetScriptDescriptors()
        {
            // Passes the client control its settings as properties: page count, the markup of all
            // pages from CreatePage, the page sizes and current page, the visibility flags, the
            // client id of every child, and each button's enabled and disabled image. It reads the
            // children's IDs, so CreateChildControls must have run.
            string localID = this.ClientID + "_";

            ScriptControlDescriptor describer = new ScriptControlDescriptor("JalvoRia.VBReport.Web.ViewerClientControl", this.ClientID);

            #region Prototypeでページを編集するので事前にIDを作成する
            if (jsPrintParentID == null || jsPrintParentID == "")
            {
                jsPrintParentID = this.ClientID + "_PrintParent";
            }
            #endregion

            // プロパティ値
            describer.AddProperty("printParentId", jsPrintParentID);
            describer.AddProperty("totalPage", TotalPage);
            // CreatePage(0) never adds the print-all copy, and on this path it returns every page
            // in its own div.
            string page = CreatePage(0);
            describer.AddProperty("pages", page);
            describer.AddProperty("pagesSize", PagesSize);
            describer.AddProperty("viewPage", ViewPage);
            describer.AddProperty("toolButtonVisible", ToolButtonVisible);
            describer.AddProperty("viewerMode", ViewerMode);
            describer.AddProperty("printAllButtonVisible", PrintAllButtonVisible);
            describer.AddProperty("printCurrentButtonVisible", PrintCurrentButtonVisible);
            describer.AddProperty("buttonPrintAllId", localID + buttonPrintAll.ID);
            describer.AddProperty("buttonPrintCurrentId", localID + buttonPrintCurrent.ID);
            describer.AddProperty("buttonPrintAllImage", GetImageUrl(buttonPrintAll.ID, true));
            describer.AddProperty("buttonPrintCurrentImage", GetImageUrl(buttonPrintCurrent.ID, true));
            describer.AddProperty("buttonPrintAllDisabledImage", GetImageUrl(buttonPrintAll.ID, false));
            describer.AddProperty("buttonPrintCurrentDisabledImage", GetImageUrl(buttonPrintCurrent.ID, false));
            describer.AddProperty("firstButtonVisible", FirstButtonVisible);
            describer.AddProperty("prevButtonVisible", PrevButtonVisible);
            describer.AddProperty("nextButtonVisible", NextButtonVisible);
            describer.AddProperty("lastButtonVisible", LastButtonVisible);
            describer.AddProperty("buttonFirstId", localID + buttonFirst.ID);
            describer.AddProperty("buttonPrevId", localID + buttonPrev.ID);
            describer.AddProperty("buttonNextId", localID + buttonNext.ID);
            describer.AddProperty("buttonLastId", localID + buttonLast.ID);
            describer.AddProperty("buttonFirstImage", GetImageUrl(buttonFirst.ID, true));
            describer.AddProperty("buttonPrevImage", GetImageUrl(buttonPrev.ID, true));
            describer.AddProperty("buttonNextImage", GetImageUrl(buttonNext.ID, true));
            describer.AddProperty("buttonLastImage", GetImageUrl(buttonLast.ID, true));
            describer.AddProperty("buttonFirstDisabledImage", GetImageUrl(buttonFirst.ID, false));
            describer.AddProperty("buttonPrevDisabledImage", GetImageUrl(buttonPrev.ID, false));
            describer.AddProperty("buttonNextDisabledImage", GetImageUrl(buttonNext.ID, false));
            describer.AddProperty("buttonLastDisabledImage", GetImageUrl(buttonLast.ID, false));

            describer.AddProperty("textboxPageId", localID + textboxPage.ID);
            describer.AddProperty("labelTotalPageId", localID + labelTotalPage.ID);

            yield return describer;
        }
        #endregion

        #region <イベントハンドラ>

        /// <summary>
        /// ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewerButton_Click(object sender, EventArgs e)
        {
            // All image buttons share this handler, and the sender's ID selects the action in
            // Button_Click.
            string buttonID = ((ImageButton)sender).ID;
            Button_Click(buttonID, e);
        }

        /// <summary>
        /// ボタンクリック
        /// </summary>
        /// <param name="buttonID"></param>
        /// <param name="e"></param>
        private void Button_Click(string buttonID, EventArgs e)
        {
            // Runs while postback events are handled, before render. Print-all only sets the flag
            // that RenderContents reads, and print-current does nothing here because printing runs
            // in the emitted browser script. Navigation changes pageNo, RedrawLayout clamps it,
            // and the clamped value is saved, so Prev on page 1 gives 0, which becomes 1.
            int totalPage = 0;
            int pageNo = 0;

            // 総ページ数取得
            totalPage = TotalPage;
            if (totalPage == 0)
            {
                return;
            }

            // 表示してるページ数取得
            pageNo = ViewPage;
            // The flag is cleared first, so only a print-all click in this request turns it on.
            printAllPage = false;

            switch (buttonID)
            {
                case "buttonPrintAll":
                    printAllPage = true;
                    return;
                case "buttonPrintCurrent":
                    return;
                case "buttonFirst":
                    pageNo = 1;
                    break;
                case "buttonPrev":
                    pageNo--;
                    break;
                case "buttonNext":
                    pageNo++;
                    break;
                case "buttonLast":
                    pageNo = totalPage;
                    break;
            }

            // レイアウトの再計算
            RedrawLayout(totalPage, ref pageNo);

            // 表示ページ保存
            ViewPage = pageNo;

        }
        private void PrintAllButton_Click(object sender, EventArgs e)
        {
            int totalPage = TotalPage;
        }


        /// <summary>
        /// テキストボックスチェンジイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // Only the postback path wires this handler, and on the ScriptManager path it returns
            // at once if reached.
            if (this.useScriptManager)
            {
                return;
            }

            int totalPage = 0;
            int pageNo = 0;

            // 総ページ数取得
            totalPage = TotalPage;
            if (totalPage == 0)
            {
                return;
            }

            // 表示ページ取得
            pageNo = ViewPage;

            // テキストページチェック
            string text = ((TextBox)sender).Text;
            int val = 0;

            // Text is cut at a slash and trimmed, so a value copied in the "3 / 10" layout reads
            // as 3, and blank text leaves the page unchanged.
            if (text.IndexOf("/") >= 0)
            {
                text = text.Substring(0, text.IndexOf("/"));
            }
            text = text.Trim();

            if (text == "")
            {
                return;
            }

            // When the trimmed text is not a plain integer, its digit characters are joined
            // instead: "p12x" becomes 12, and text with no digits is ignored. A plain "-3" parses
            // as it is and is then clamped to 1.
            if (!int.TryParse(text, out val))
            {
                string digits = "";
                int digit = 0;

                for (int i = 0; i < text.Length; i++)
                {
                    if (int.TryParse(text[i].ToString(), out digit))
                    {
                        digits += text[i].ToString();
                    }
                }
                if (digits == "")
                {
                    return;
                }
                // If the joined digits overflow an int, TryParse leaves val at 0, which
                // RedrawLayout clamps to page 1.
                int.TryParse(digits, out val);
            }

            // Out-of-range numbers are clamped before being saved, so 99 in a 10-page report
            // becomes 10.
            pageNo = val;

            // レイアウトの再計算
            RedrawLayout(totalPage, ref pageNo);

            // 表示ページ保存
            ViewPage = pageNo;
        }

        #endregion
    }

    #endregion
}
