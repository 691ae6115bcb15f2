using System;
namespace JalvoRia.VBReport.Web
{
	/// <summary>
	/// Values are fixed 0 to 2, so stored or serialized sizes keep their meaning if members are
	/// reordered.
	/// </summary>
	public enum ButtonSize
	{
		Small = 0,
		Medium = 1,
		Large = 2
	}
	/// <summary>
	/// Date format enum
	/// </summary>
	public enum DateFormat
	{
		Slash,
		Japanese,
		Hyphen
	}
	/// <summary>
	/// Html Border style enum
	/// </summary>
	public enum HtmlBorderStyle
	{
		None,
		Solid,
		Double,
		Groove,
		Ridge,
		Inset,
		Outset,
		Dashed,
		Dotted,
		NotSet
	}
	/// <summary>
	/// Viewer error number enum
	/// </summary>
	public enum ErrorNo
	{
		NotError
	}

}
