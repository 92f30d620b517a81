/*
 * Appends the value with a CRLF added unless it already ends in one, so "a" becomes "a\r\n" and
 * "a\r\n" is appended unchanged.
 */
using System;
using System.Linq;
using System.Text;

public static class StringBuilderExtensions
{
	public static StringBuilder AppendCRLF(this StringBuilder builder, string value)
	{
		if (!value.EndsWith("\r\n"))
		{
			value += "\r\n";
		}
		return builder.Append(value);
	}
}
