/*
 * Tests three extension helpers: reading fixed-size byte slots as text, a format provider that
 * changes a pipe to a colon, and replacing the contents of a list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using CydaVik.Extensions;
using Xunit;

namespace CydaVik.Tests
{
    public class ExtensionsTests
    {
        [Fact]
        public void GetNullTerminatedString_ReadsOneSlotUpToItsNul()
        {
            // The input is three 7-byte slots. The third slot has no NUL and ends in a space, and
            // the expected "HOST01" shows that the space is dropped.
            var bytes = Encoding.UTF8.GetBytes("CP01\0\0\0HOST1\0\0HOST01 ");

            Assert.Equal("CP01", bytes.GetNullTerminatedString(0, 7));
            Assert.Equal("HOST1", bytes.GetNullTerminatedString(7, 7));
            Assert.Equal("HOST01", bytes.GetNullTerminatedString(14, 7));
        }

        [Fact]
        public void CustomFormatter_TurnsThePipeIntoAColonOnlyForTheColonFormat()
        {
            var formatter = new CustomFormatter();

            // In "{0::}" the format string handed to the formatter is the single character after
            // the first colon.
            Assert.Equal("C1:B1", string.Format(formatter, "{0::}", "C1|B1"));
            Assert.Equal("C1|B1", string.Format(formatter, "{0}", "C1|B1"));
        }

        [Fact]
        public void Replace_LeavesOnlyTheNewItems()
        {
            var list = new List<int> { 1, 2 };
            var bindingList = new BindingList<int> { 1, 2 };

            list.Replace(new[] { 3 });
            bindingList.Replace(new[] { 4, 5 });

            Assert.Equal(new[] { 3 }, list);
            Assert.Equal(new[] { 4, 5 }, bindingList);
        }
    }
}
