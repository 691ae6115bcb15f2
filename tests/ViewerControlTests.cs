/*
 * Drives a ViewerControl through a whole page request held in memory and checks the markup it
 * writes. Render puts the viewer in a form on a TestPage, sets the viewer's properties in the
 * page's Load handler and captures the response text. PostBack lifts the __VIEWSTATE value out of
 * an earlier render and replays it in the query string, so a fresh viewer with the same ID
 * restores its state as on a postback. Report builds numbered page lists, and PreviewPage and
 * ImageWidth cut the rendered markup into the pieces the assertions check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using JalvoRia.VBReport.Web;
using Xunit;

public class ViewerControlTests
{
    /// <summary>
    /// The {0} placeholder takes the page number, so each page of a report can be told apart in the
    /// output.
    /// </summary>
    const string SvgPage = "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"300pt\" height=\"450pt\"><text>SVG page {0}</text></svg>";
    /// <summary>
    /// The doubled braces stay single braces after string.Format, leaving the paper attribute as
    /// JSON with a 500 by 700 paper. Both size markers start at 0 so the tests can see the values
    /// the control writes into them.
    /// </summary>
    const string HtmlPage = "<!--AdvPaperAttribute:{{\"PaperName\":\"A5\",\"PaperSize\":{{\"width\":500,\"height\":700}},\"Orientation\":0}}-->"
        + "<style>#vbreport10_S1_P1 {{}}</style><div id=\"vbreport10_S1_P1\" data-adv-width=\"0\" data-adv-height=\"0\">HTML page {0}</div>"
        + "<script type=\"text/javascript\">var vbreport10_S1_P1Table = new TableCreator('vbreport10_S1_P1', 1);</script>";

    /// <summary>The page is the control's caller: it holds the control in its form and sets Pages on
    /// Load.</summary>
    class TestPage : Page
    {
        // Mono's form reads HttpContext.Current here; set anywhere else it sends the
        // configuration lookups to a web application that a test does not have.
        protected override void OnPreRenderComplete(EventArgs e)
        {
            // It is set back to null after the base call so the static context does not carry over
            // into the next request or test.
            HttpContext.Current = Context;
            base.OnPreRenderComplete(e);
            HttpContext.Current = null;
        }
    }

    /// <summary>Runs a request of a page that holds the viewer; a query string makes it a postback.</summary>
    static string Render(ViewerControl viewer, Action<ViewerControl> onLoad, string query = "")
    {
        // PostBack sends only the view state and hand-picked fields, so event validation is turned
        // off.
        var page = new TestPage { EnableEventValidation = false };
        var form = new HtmlForm { ID = "form1" };
        page.Controls.Add(form);
        form.Controls.Add(viewer);
        // The handler runs during the page lifecycle, where a real page sets Pages.
        page.Load += (s, e) => onLoad(viewer);
        var output = new StringWriter();
        // The query string becomes the request's data; an empty one gives a first request and one
        // that carries __VIEWSTATE gives a postback.
        var context = new HttpContext(new HttpRequest("Default.aspx", "http://localhost/Default.aspx", query), new HttpResponse(output));
        ((IHttpHandler)page).ProcessRequest(context);
        return output.ToString();
    }

    /// <summary>Sends the view state of a render back with the given fields, as a form does.</summary>
    static string PostBack(string html, string fields)
    {
        string key = "id=\"__VIEWSTATE\" value=\"";
        // The view state is the text between the value attribute's opening quote and the next
        // quote.
        int start = html.IndexOf(key) + key.Length;
        string viewState = html.Substring(start, html.IndexOf('"', start) - start);
        // The viewer gets the same ID so the view state maps onto it, and the empty Load handler
        // leaves Pages to come from the view state alone.
        return Render(new ViewerControl { ID = "viewer" }, v => { }, "__VIEWSTATE=" + HttpUtility.UrlEncode(viewState) + "&" + fields);
    }

    static List<string> Report(string format, int count)
    {
        var pages = new List<string>();
        for (int i = 1; i <= count; i++)
        {
            pages.Add(string.Format(format, i));
        }
        return pages;
    }

    static string PreviewPage(string html)
    {
        // The preview is cut from the print parent div up to the first closing div that starts a
        // new line.
        int start = html.IndexOf("<div id=\"viewer_PrintParent\" >");
        return html.Substring(start, html.IndexOf("\n</div>", start) - start);
    }

    static int ImageWidth(string html, string id)
    {
        // The first base64 data after the element's id attribute is taken as the button image.
        int start = html.IndexOf("base64,", html.IndexOf("id=\"" + id + "\"")) + "base64,".Length;
        byte[] bitmap = Convert.FromBase64String(html.Substring(start, html.IndexOf('"', start) - start));
        // The 16-bit value at byte 6 is what the tests compare with the expected icon width, 16
        // for small buttons and 32 when no size is set.
        return BitConverter.ToInt16(bitmap, 6);
    }

    [Fact]
    public void ShowsSvgReportSizedFromTheSvgPoints()
    {
        string html = Render(new ViewerControl { ID = "viewer" }, v => v.Pages = Report(SvgPage, 3));

        Assert.Contains("id=\"viewer_buttonNext\"", html);
        // Either attribute order is accepted, since the page number textbox may write value before
        // or after id.
        Assert.Matches("id=\"viewer_textboxPage\"[^>]*value=\"1\"|value=\"1\"[^>]*id=\"viewer_textboxPage\"", html);
        Assert.Contains("> / 3</span>", html);
        Assert.Contains("SVG page 1", PreviewPage(html));
        // Only the current page is written, so page 2 is nowhere in the output.
        Assert.DoesNotContain("SVG page 2", html);
        // 300pt x 450pt is 400px x 600px; the frame cell takes the paper width.
        Assert.Contains("padding: 0px; width: 400px;", html);
    }

    [Fact]
    public void ShowsHtmlReportWithMarkersFilledFromThePaperAttribute()
    {
        string html = Render(new ViewerControl { ID = "viewer" }, v => v.Pages = Report(HtmlPage, 2));

        string page = PreviewPage(html);
        Assert.Contains("HTML page 1", page);
        // The width 500 comes straight from the paper attribute, and the height marker gets 690
        // from the paper's 700.
        Assert.Contains("data-adv-width=\"500\" data-adv-height=\"690\"", page);
        Assert.Contains("> / 2</span>", html);
    }

    [Fact]
    public void HtmlReportWithoutPaperAttributeIsA4()
    {
        // Everything up to and including the "-->" of the paper attribute is dropped, so the page
        // has no paper size.
        string html = Render(new ViewerControl { ID = "viewer" }, v => v.Pages = new List<string> { HtmlPage.Substring(HtmlPage.IndexOf("-->") + 3) });

        // 793.70 px is 210 mm at 96 px per inch; 1112.52 is 10 below A4's full 1122.52, as 690 is
        // 10 below 700 above.
        Assert.Matches("data-adv-width=\"793\\.70\\d*\" data-adv-height=\"1112\\.52\\d*\"", PreviewPage(html));

        // A page whose height marker stands within its first 50 characters keeps its body.
        html = Render(new ViewerControl { ID = "viewer" }, v => v.Pages = new List<string> { "<div id=\"vbreport10_S1_P1\" data-adv-height=\"0\">B</div><script>var t = new TableCreator('vbreport10_S1_P1', 1);</script>" });
        Assert.Contains("data-adv-height=\"1112.52", PreviewPage(html));
    }

    [Fact]
    public void HeaderShortensTheBodyHeight()
    {
        // A header div with its own height marker goes in just before the body div.
        string withHeader = string.Format(HtmlPage, 1).Replace("<div id=\"vbreport10_S1_P1\"", "<div id=\"vbreport10_S1_header\" data-adv-height=\"0\">H</div><div id=\"vbreport10_S1_P1\"");
        string html = Render(new ViewerControl { ID = "viewer" }, v => v.Pages = new List<string> { withHeader });

        string page = PreviewPage(html);
        Assert.Contains("id=\"vbreport10_S1_header\" data-adv-height=\"21\"", page);
        // With the header at 21, the body height falls from the 690 seen without a header to 648.
        Assert.Contains("data-adv-height=\"648\">HTML page 1", page);
    }

    [Fact]
    public void PrintAllRenamesTheIdsOfAnHtmlPageWithoutFooter()
    {
        // The header and body both have style rules, and there is no footer; two copies make a
        // two-page report.
        string page = "<style>#vbreport10_S1_header {} #vbreport10_S1_P1 {} </style><div id=\"vbreport10_S1_header\">H</div>"
            + "<div id=\"vbreport10_S1_P1\" data-adv-width=\"0\">B</div>"
            + "<script type=\"text/javascript\">var vbreport10_S1_P1Table = new TableCreator('vbreport10_S1_P1', 1);</script>";
        string html = Render(new ViewerControl { ID = "viewer" }, v => v.Pages = new List<string> { page, page });

        // The dollar signs of the control names are URL-encoded as %24, and the .x and .y fields
        // post the click of the image button.
        html = PostBack(html, "viewer%24buttonPrintAll.x=1&viewer%24buttonPrintAll.y=1&viewer%24textboxPage=1");

        string printAll = html.Substring(html.IndexOf("<div id=\"VBReport_PrintAllBody\">"));
        // The ids take the page's number in the print-all output: PrintAll1 for the first copy and
        // PrintAll2 for the second.
        Assert.Contains("#vbreport10_PrintAll1_header {} #vbreport10_PrintAll1 {}", printAll);
        Assert.Contains("<div id=\"vbreport10_PrintAll1_header\">H</div><div id=\"vbreport10_PrintAll1\" ", printAll);
        Assert.Contains("var vbreport10_PrintAll2Table = new TableCreator('vbreport10_PrintAll2', 1);", printAll);
    }

    [Fact]
    public void PagesKeepTheirTextThroughCompression()
    {
        // The non-ASCII text and the empty middle page must come back unchanged from the Pages
        // getter.
        var pages = new List<string> { "<svg width=\"10pt\" height=\"10pt\">帳票 1</svg>", "", "<svg>ページ 3</svg>" };
        var viewer = new ViewerControl { ID = "viewer" };
        viewer.Pages = pages;

        // The lists are compared element by element, so order and count must also survive.
        Assert.Equal(pages, viewer.Pages);
    }

    [Fact]
    public void SmallButtonsSizeTheToolbar()
    {
        var viewer = new ViewerControl { ID = "viewer", ButtonSize = ButtonSize.Small };
        string html = Render(viewer, v =>
        {
            v.Width = 100;
            v.Height = 100;
            v.Pages = Report(SvgPage, 2);
        });

        Assert.Equal(16, ImageWidth(html, "viewer_buttonFirst"));
        // Small buttons give a 30px toolbar.
        Assert.Contains("<div style=\"width: 100%; height: 30px; \">", html);
        Assert.Contains("height:400px;width:300px;", html);
    }

    [Fact]
    public void VisibleFlagsHideButtonsAndToolbar()
    {
        string html = Render(new ViewerControl { ID = "viewer" }, v =>
        {
            v.PrintAllButtonVisible = false;
            v.LastButtonVisible = false;
            v.Pages = Report(SvgPage, 2);
        });
        Assert.DoesNotContain("viewer_buttonPrintAll", html);
        Assert.DoesNotContain("viewer_buttonLast", html);
        Assert.Contains("id=\"viewer_buttonPrintCurrent\"", html);
        // The Next button keeps its default image size when other buttons are hidden.
        Assert.Equal(32, ImageWidth(html, "viewer_buttonNext"));

        html = Render(new ViewerControl { ID = "viewer", ToolButtonVisible = false }, v => v.Pages = Report(SvgPage, 2));
        Assert.DoesNotContain("viewer_textboxPage", html);
        // 57px is the toolbar height that disappears when the tool buttons are hidden.
        Assert.DoesNotContain("height: 57px;", html);
        Assert.Contains("SVG page 1", PreviewPage(html));
    }

    [Fact]
    public void BorderFollowsItsSettings()
    {
        string html = Render(new ViewerControl { ID = "viewer" }, v =>
        {
            v.BorderStyle = HtmlBorderStyle.Dashed;
            v.BorderWidth = 3;
            v.Pages = Report(SvgPage, 1);
        });
        Assert.Contains("border-width: 3px; border-style: dashed;", html);

        html = Render(new ViewerControl { ID = "viewer", BorderVisible = false }, v => v.Pages = Report(SvgPage, 1));
        // Ridge is the style written when the border is shown with default settings.
        Assert.DoesNotContain("border-style: ridge", html);

        html = Render(new ViewerControl { ID = "viewer", BorderStyle = HtmlBorderStyle.NotSet }, v => v.Pages = Report(SvgPage, 1));
        Assert.DoesNotContain("border-style: notset", html);
    }

    [Fact]
    public void ClearAndNullEmptyTheViewer()
    {
        var viewer = new ViewerControl { ID = "viewer" };
        string html = Render(viewer, v =>
        {
            v.Pages = Report(SvgPage, 3);
            v.ViewPage = 2;
            // Clear empties Pages and sets ViewPage back to 1, even after it was moved to 2.
            v.Clear();
        });
        Assert.Null(viewer.Pages);
        Assert.Equal(1, viewer.ViewPage);
        Assert.DoesNotContain("SVG page", html);
        Assert.DoesNotContain("viewer_PrintParent\" >", html);

        viewer = new ViewerControl { ID = "viewer" };
        html = Render(viewer, v =>
        {
            v.Pages = Report(SvgPage, 3);
            v.ViewPage = 3;
            // Setting Pages to null has the same effect as Clear, also bringing ViewPage back from
            // 3 to 1.
            v.Pages = null;
        });
        Assert.Null(viewer.Pages);
        Assert.Equal(1, viewer.ViewPage);
        Assert.DoesNotContain("SVG page", html);
    }
}
