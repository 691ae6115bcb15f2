using System.Collections.Generic;

/// <summary>
/// The example report: three A5 SVG pages made by the page itself.
/// </summary>
public static class Report
{
    public static List<string> Pages()
    {
        var pages = new List<string>();
        for (int i = 1; i <= 3; i++)
        {
            pages.Add("<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"420pt\" height=\"595pt\" viewBox=\"0 0 420 595\">"
                + "<rect x=\"0\" y=\"0\" width=\"420\" height=\"595\" fill=\"#ffffff\" />"
                + "<text x=\"40\" y=\"60\" font-size=\"24\">Example report, page " + i + "</text></svg>");
        }
        return pages;
    }
}
