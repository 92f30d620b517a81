// Stand-in for TextMeshPro's text info and link lookup (TMP_TextInfo, TMP_LinkInfo, TMP_TextUtilities, FontStyles): links
// are read from the text's <link> tags; nothing is laid out, so the whole text is taken to lie under its first link.
using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace TMPro
{
    [Flags]
    public enum FontStyles
    {
        Normal = 0,
        Underline = 4
    }

    public struct TMP_LinkInfo
    {
        internal string id;

        public string GetLinkID() => id;
    }

    public class TMP_TextInfo
    {
        static readonly Regex link = new Regex("<link=(?:\"([^\"]*)\"|([^>]*))>(.*?)</link>");

        public TMP_LinkInfo[] linkInfo;
        public int linkCount;

        public TMP_TextInfo(string text)
        {
            MatchCollection matches = link.Matches(text ?? "");
            linkCount = matches.Count;
            linkInfo = new TMP_LinkInfo[linkCount];
            for (int i = 0; i < linkCount; i++)
            {
                Match match = matches[i];
                linkInfo[i] = new TMP_LinkInfo { id = match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Value };
            }
        }
    }

    public static class TMP_TextUtilities
    {
        // The index of the link under the point, or -1: the text's first link, or none.
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera) => text.textInfo.linkCount > 0 ? 0 : -1;
    }
}
