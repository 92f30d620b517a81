// Stand-in for Facepunch.Steamworks' Ugc.ResultPage: one page of a workshop query.
using System;
using System.Collections.Generic;

namespace Steamworks.Ugc
{
	public struct ResultPage : IDisposable
	{
		public int ResultCount;
		public int TotalCount;
		public IEnumerable<Item> Entries;

		public void Dispose()
		{
		}
	}
}
