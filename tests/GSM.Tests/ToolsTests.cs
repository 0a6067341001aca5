using System;
using System.Collections.Generic;
using TelneRo;
using Xunit;

namespace GSM.Tests
{
	// Règles de TelneRo.Tools / CPeriod sur lesquelles reposent les saisies, imports et requêtes
	public class ToolsTests
	{
		[Fact]
		public void ConvToDecimal3_ReadsFrenchAndEnglishNumbers_AndGivesZeroForBadInput()
		{
			Assert.Equal(12.5m, Tools.ConvToDecimal3("12,5"));
			Assert.Equal(12.5m, Tools.ConvToDecimal3("12.5"));
			Assert.Equal(1234.5m, Tools.ConvToDecimal3("1 234,50"));
			Assert.Equal(1234.5m, Tools.ConvToDecimal3("1,234.50"));
			Assert.Equal(0m, Tools.ConvToDecimal3("abc"));
			Assert.Equal(0m, Tools.ConvToDecimal3(null));
			Assert.Equal(0m, Tools.ConvToDecimal3(DBNull.Value));
			Assert.Equal(7m, ((object)7).ConvToDecimal3());
		}

		[Fact]
		public void ConvToInt_GivesZeroForEmptyBadOrOutOfRangeValues()
		{
			Assert.Equal(42, Tools.ConvToInt(" 42 "));
			Assert.Equal(42, ((object)42L).ConvToInt());
			Assert.Equal(0, Tools.ConvToInt("x12"));
			Assert.Equal(0, Tools.ConvToInt("99999999999"));
			Assert.Equal(0, Tools.ConvToInt(DBNull.Value));
		}

		[Fact]
		public void IsValidString_RejectsNullEmptyAndDbNull_IsValidString2AlsoBlanks()
		{
			Assert.False(Tools.IsValidString(null));
			Assert.False(Tools.IsValidString(""));
			Assert.False(Tools.IsValidString(DBNull.Value));
			Assert.True(" ".IsValidString());
			Assert.False(Tools.IsValidString2(" "));
			Assert.True(Tools.IsValidString2("a"));
		}

		[Fact]
		public void IsValidList_NeedsAtLeastOneElement()
		{
			Assert.False(Tools.IsValidList(null));
			Assert.False(new List<string>().IsValidList());
			Assert.True(Tools.IsValidList<int>(new List<int> { 1 }));
		}

		[Fact]
		public void CutStrings_TruncateAndSplitDesignationOnTwoLines()
		{
			Assert.Equal("abc", Tools.CutString("abcdef", 3));
			Assert.Equal("ab", Tools.CutString("ab", 3));
			Assert.Equal("", Tools.CutString(null, 3));
			// Étiquettes et bordereaux : première ligne coupée au dernier mot entier, la suite en dessous
			string des = "Vis inox tete fraisee 6x40";
			Assert.Equal("Vis inox", Tools.CutString2(des, 12));
			Assert.Equal("tete fraisee 6x40", Tools.CutString3(des, 12));
			Assert.Equal("", Tools.CutString3("court", 12));
			Assert.Equal("12 / 30", Tools.CutStringAfter("sel: 12 / 30", "sel: "));
			Assert.Equal("no separator", Tools.CutStringAfter("no separator", "#"));
			Assert.Equal("C12", Tools.CutStringBefore("C12 (Reserve)", " ("));
		}

		[Fact]
		public void Dates_AreReadInFrenchOrSqlFormat_AndWrittenForSql()
		{
			Assert.Equal(new DateTime(2024, 3, 5), Tools.DateSQLToSharpFrench("05/03/2024"));
			Assert.Equal(new DateTime(2020, 12, 14, 0, 2, 13), Tools.ConvToDate("14/12/2020 00:02:13"));
			Assert.Equal(new DateTime(2024, 3, 5, 14, 30, 0), Tools.ConvToDate("2024-03-05 14:30:00"));
			Assert.Equal(DateTime.MinValue, Tools.ConvToDate("not a date"));
			DateTime d = new DateTime(2024, 3, 5, 14, 30, 0);
			Assert.Equal("2024-03-05", Tools.DateSharpToSQL(d));
			Assert.Equal("2024-03-05 14:30:00", Tools.DateSharpToSQL2(d));
			Assert.Equal(" BETWEEN '2024-03-01' AND '2024-03-05'", CPeriod.DateRangeSQL(new DateTime(2024, 3, 1), d));
		}

		[Fact]
		public void SqlValues_UseDotDecimalsAndDoubledQuotes()
		{
			Assert.Equal("12.00", Tools.DecimalToSQL(12m, 2));
			Assert.Equal("12.5", Tools.DecimalToSQL(12.5m));
			Assert.Equal("l''eau", Tools.FilterApos("l'eau"));
		}

		[Fact]
		public void RightsBits_SetAndTest()
		{
			uint mask = 0;
			Tools.SetBit(ref mask, 4);
			Assert.True(Tools.TestBit(mask, 4));
			Assert.False(Tools.TestBit(mask, 3));
		}

		[Fact]
		public void Weeks_StartOnMonday_AndFollowIso()
		{
			var w = CPeriod.GetWeek(new DateTime(2024, 3, 7));
			Assert.Equal(new DateTime(2024, 3, 4), w.Item1);
			Assert.Equal(new DateTime(2024, 3, 11), w.Item2);
			Assert.Equal(1, CPeriod.GetWeekNumber(new DateTime(2024, 12, 30)));
		}
	}
}
