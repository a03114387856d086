/*
 * Checks that ConversionNumber puts a comma every three digits from the right, leaves 999 alone,
 * and GetNumber strips the commas back off.
 */
using Xunit;

namespace Tests
{
    public class NumberTextTests : GameTest
    {
        [Fact]
        public void SeparatorsGoInAndComeOut()
        {
            Load("Main");
            NumberConversion numbers = NumberConversion._Instance;
            Assert.Equal("1,234,567", numbers.ConversionNumber(1234567));
            Assert.Equal("123,456", numbers.ConversionNumber(123456));
            Assert.Equal("999", numbers.ConversionNumber(999));
            Assert.Equal(1234567, numbers.GetNumber("1,234,567"));
        }
    }
}
