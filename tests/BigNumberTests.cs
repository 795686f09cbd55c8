/*
 * Tests each BigNumber operation through its printed form, so every expected string fixes both the
 * value and the way it is printed. Arithmetic, rounding, comparison and parsing come first. After
 * them come the digit helpers TransferMinus and FunctionForGame, the float conversion, and
 * SystemNumbers.RenameNumbers, which turns a number into the menu's short text. Only the culture
 * test changes shared state, and it puts the culture back before it ends.
 */
using System.Globalization;
using Xunit;

// BigNumber, the number every score and parameter is, and the game's way of printing it.
public class BigNumberTests
{
    /// <summary>
    /// The rows mix signs and lengths. In "9999.9999" + "0.0001" the carry runs through every
    /// digit, and the result prints as "10000" with no fraction left over.
    /// </summary>
    [Theory]
    [InlineData("5", "3", "8", "2")]
    [InlineData("9999.9999", "0.0001", "10000", "9999.9998")]
    [InlineData("73.6092381", "866.73882", "940.3480581", "-793.1295819")]
    [InlineData("-556", "411.385", "-144.615", "-967.385")]
    [InlineData("69110442.8", "-677.3817", "69109765.4183", "69111120.1817")]
    [InlineData("-83215337.4", "-65", "-83215402.4", "-83215272.4")]
    public void SumAndDifferenceAcrossSignsAndCells(string a, string b, string sum, string difference)
    {
        Assert.Equal(sum, (new BigNumber(a) + new BigNumber(b)).ToString());
        Assert.Equal(difference, (new BigNumber(a) - new BigNumber(b)).ToString());
    }

    /// <summary>
    /// In 0.10000001 - 0.00000002 the borrow stays inside the fraction. In 75 - 29.7024241 it has
    /// to cross fraction digits that start as zero before it reaches the 75.
    /// </summary>
    [Fact]
    public void ABorrowThroughEmptyFractionCellsReachesTheIntegerPartAfterABorrowThatDidNot()
    {
        Assert.Equal("0.09999999", (new BigNumber("0.10000001") - new BigNumber("0.00000002")).ToString());
        Assert.Equal("45.2975759", (new BigNumber("75") - new BigNumber("29.7024241")).ToString());
    }

    /// <summary>
    /// "-1.5" times "4" prints "-6" with no ".0", so a zero fraction is dropped from a product. Two
    /// negatives multiply to a positive 0.125.
    /// </summary>
    [Theory]
    [InlineData("644.96331", "714.2", "460632.796002")]
    [InlineData("25227027.2", "46374627.923", "1169894000003400.5056")]
    [InlineData("123456789", "987654321", "121932631112635269")]
    [InlineData("-1.5", "4", "-6")]
    [InlineData("-0.5", "-0.25", "0.125")]
    public void Product(string a, string b, string product)
    {
        Assert.Equal(product, (new BigNumber(a) * new BigNumber(b)).ToString());
    }

    /// <summary>
    /// Quotients stop at eight fraction digits and are cut, not rounded. 98/99 is 0.989898989...,
    /// and the expected "-0.98989898" ends in 8 where rounding would give 9. 121932631112635269 /
    /// 987654321 comes out exact, the reverse of the third Product row.
    /// </summary>
    [Theory]
    [InlineData("10", "4", "2.5")]
    [InlineData("1", "3", "0.33333333")]
    [InlineData("121932631112635269", "987654321", "123456789")]
    [InlineData("-89", "85", "-1.04705882")]
    [InlineData("-98", "99", "-0.98989898")]
    [InlineData("7", "-2", "-3.5")]
    public void Quotient(string a, string b, string quotient)
    {
        Assert.Equal(quotient, (new BigNumber(a) / new BigNumber(b)).ToString());
    }

    /// <summary>
    /// The signs are worked out apart from the magnitudes: 7/-2 and -7/2 both give -3.5. A zero
    /// divisor throws DivideByZeroException rather than giving a value.
    /// </summary>
    [Fact]
    public void DivisionBySubtractionDividesMagnitudesAndRefusesZero()
    {
        Assert.Equal("3.5", BigNumber.Division(new BigNumber(7), new BigNumber(2)).ToString());
        Assert.Equal("-3.5", BigNumber.Division(new BigNumber(7), new BigNumber(-2)).ToString());
        Assert.Equal("-3.5", BigNumber.Division(new BigNumber(-7), new BigNumber(2)).ToString());
        Assert.Throws<System.DivideByZeroException>(() => BigNumber.Division(new BigNumber(7), BigNumber.Zero));
    }

    /// <summary>
    /// Halves round away from zero: 2.5 gives 3 and -2.5 gives -3. A rounded result keeps exactly
    /// the digits asked for. 1.5 to 3 places pads to "1.500", and 9.9996 carries into the integer
    /// part to become "10.000".
    /// </summary>
    [Theory]
    [InlineData("2.5", 0, "3")]
    [InlineData("2.4999", 0, "2")]
    [InlineData("-2.5", 0, "-3")]
    [InlineData("1.0006", 3, "1.001")]
    [InlineData("1.2344", 3, "1.234")]
    [InlineData("9.9996", 3, "10.000")]
    [InlineData("1.5", 3, "1.500")]
    [InlineData("8.18809", 4, "8.1881")]
    public void Rounding(string number, int digits, string rounded)
    {
        Assert.Equal(rounded, BigNumber.Round(new BigNumber(number), digits).ToString());
    }

    /// <summary>
    /// Compare returns -1, 0 or 1. The &lt; and == operators are checked against the same order.
    /// "3.1400" equals "3.14", so trailing fraction zeros do not count.
    /// </summary>
    [Theory]
    [InlineData("1.5", "1.25", 1)]
    [InlineData("-1.5", "-1.25", -1)]
    [InlineData("-2", "1", -1)]
    [InlineData("10000", "9999.9999", 1)]
    [InlineData("3.1400", "3.14", 0)]
    public void Comparison(string a, string b, int order)
    {
        Assert.Equal(order, BigNumber.Compare(new BigNumber(a), new BigNumber(b)));
        Assert.Equal(order < 0, new BigNumber(a) < new BigNumber(b));
        Assert.Equal(order == 0, new BigNumber(a) == new BigNumber(b));
    }

    /// <summary>
    /// A comma is read as the decimal point. Floats print their short decimal form, so 0.07f prints
    /// "0.07". A double of -1e20 prints all of its digits. The decimal-and-int constructor gives
    /// "1000" for (10m, 3).
    /// </summary>
    [Fact]
    public void ParsingAndPrinting()
    {
        Assert.Equal("12345.6789012", new BigNumber("12345.6789012").ToString());
        Assert.Equal("-0.05", new BigNumber("-0.05").ToString());
        Assert.Equal("1234567", new BigNumber(1234567).ToString());
        Assert.Equal("-0.5", new BigNumber(-0.5f).ToString());
        Assert.Equal("0.07", new BigNumber(0.07f).ToString());
        Assert.Equal("1000", new BigNumber(10m, 3).ToString());
        Assert.Equal("1.5", new BigNumber("1,5").ToString());
        Assert.Equal("-1.25", new BigNumber("-1,25").ToString());
        Assert.Equal("0.000015", new BigNumber(0.000015f).ToString());
        Assert.Equal("-100000000000000000000", new BigNumber(-1e20).ToString());
    }

    /// <summary>
    /// With the arguments 1 and 4, the five-digit 12345 stays as it is and 0 is returned. The
    /// six-digit 123456 gives up its leading 1 as the return value and keeps 23456.
    /// </summary>
    [Fact]
    public void TransferMinusCarriesOnlyDigitsBeyondTheCell()
    {
        uint exact = 12345, over = 123456;
        Assert.Equal(0u, Helper.TransferMinus(ref exact, 1, 4));
        Assert.Equal(12345u, exact);
        Assert.Equal(1u, Helper.TransferMinus(ref over, 1, 4));
        Assert.Equal(23456u, over);
    }

    /// <summary>
    /// A cost under a million passes unchanged. Above that, the lower digits turn to zeros: 1234567
    /// keeps 1234, and 12345678901 keeps 123456.
    /// </summary>
    [Theory]
    [InlineData("999999", "999999")]
    [InlineData("1234567", "1234000")]
    [InlineData("12345678901", "12345600000")]
    public void FunctionForGameKeepsSixFiguresOfALargeCost(string cost, string kept)
    {
        Assert.Equal(kept, BigNumber.FunctionForGame(new BigNumber(cost)).ToString());
    }

    /// <summary>
    /// The second half reads "2.5" while the current culture uses a comma as its decimal point. The
    /// result must still be 2.5f.
    /// </summary>
    [Fact]
    public void ConvertToFloat()
    {
        Assert.Equal(2.5f, BigNumber.ConvertToFloat(new BigNumber("2.5")));
        Assert.Equal(-0.25f, BigNumber.ConvertToFloat(new BigNumber("-0.25")));
        //a phone whose numbers read "1.234,5" (German, Spanish, Italian, Turkish...)
        var before = CultureInfo.CurrentCulture;
        var culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        culture.NumberFormat.NumberDecimalSeparator = ",";
        culture.NumberFormat.NumberGroupSeparator = ".";
        // CurrentCulture applies to the whole test run, and parallel runs are turned off. The
        // finally block puts it back so later tests parse numbers as before.
        CultureInfo.CurrentCulture = culture;
        try
        {
            Assert.Equal(2.5f, BigNumber.ConvertToFloat(new BigNumber("2.5")));
        }
        finally
        {
            CultureInfo.CurrentCulture = before;
        }
    }

    /// <summary>
    /// Each step of a thousand has its own suffix, from K up to D, and three fraction digits.
    /// 1000600 rounds to "1.001 M". Past D there is no further suffix, so 2e36 shows as "2000.000
    /// D".
    /// </summary>
    [Theory]
    [InlineData("999", "999")]
    [InlineData("1500", "1.500 K")]
    [InlineData("2500000", "2.500 M")]
    [InlineData("1000600", "1.001 M")]
    [InlineData("7000000000", "7.000 B")]
    [InlineData("1000000000000", "1.000 T")]
    [InlineData("1000000000000000", "1.000 Qd")]
    [InlineData("1000000000000000000", "1.000 Qn")]
    [InlineData("1000000000000000000000", "1.000 Sx")]
    [InlineData("1000000000000000000000000", "1.000 Sp")]
    [InlineData("1000000000000000000000000000", "1.000 O")]
    [InlineData("1000000000000000000000000000000", "1.000 N")]
    [InlineData("2000000000000000000000000000000000000", "2000.000 D")]
    public void RenameNumbersNamesEachThousandfold(string number, string shown)
    {
        Assert.Equal(shown, SystemNumbers.RenameNumbers(new BigNumber(number)));
    }
}
