/*
 * Checks the OstatnieId counters. An instance built with false can neither increment nor save.
 * After an increment, Abort must leave the stored IdKarty unchanged.
 */
using System;
using FENLETEC.Classes.DataBase;
using Xunit;

namespace AKT3.Tests
{
	public class OstatnieIdTests
	{
		[Fact]
		public void CountersChangeOnlyUnderTheLock()
		{
			OstatnieId wolny = new OstatnieId(false);
			Assert.ThrowsAny<Exception>(() => wolny.UpdateIdKlientaKasy());
			Assert.ThrowsAny<Exception>(() => wolny.Save());
		}

		[Fact]
		public void AbortDiscardsTheIncrements()
		{
			long przed = OstatnieId.CurrentData().IdKarty;
			OstatnieId last = new OstatnieId();
			last.UpdateIdKarty();
			last.Abort();

			Assert.Equal(przed, OstatnieId.CurrentData().IdKarty);
		}
	}
}
