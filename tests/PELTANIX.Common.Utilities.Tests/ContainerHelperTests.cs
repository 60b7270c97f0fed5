/*
 * Checks that disposing ContainerHelper writes its element's closing tag to the writer, and that a
 * second Dispose writes nothing more.
 */
using System.IO;
using Xunit;

namespace PELTANIX.Common.Utilities.Tests
{
    /// <summary>Tests of the ContainerHelper class</summary>
    public class ContainerHelperTests
    {
        [Fact]
        public void DisposeWritesTheClosingTagOnce()
        {
            var writer = new StringWriter();
            var container = new ContainerHelper(writer, "p");
            writer.Write("<p>text");

            container.Dispose();
            container.Dispose();

            Assert.Equal("<p>text</p>", writer.ToString());
        }
    }
}
