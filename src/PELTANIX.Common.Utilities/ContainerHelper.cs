using System;
using System.IO;

namespace PELTANIX.Common.Utilities
{
    /// <summary>The Container Helper class</summary>
    public class ContainerHelper : IDisposable
    {
        /// <summary>The text writer</summary>
        private readonly TextWriter _textWriter;
        /// <summary>The tag</summary>
        private readonly string _containerTag;
        /// <summary>set to true when disposed</summary>
        private bool _disposed;

        /// <summary>Initializes a new instance of the <see cref="ContainerHelper"/> class.</summary>
        /// <param name="httpResponse">The HTTP response.</param>
        /// <param name="containerTag">The tag.</param>
        public ContainerHelper(TextWriter httpResponse, string containerTag)
        {
            // The writer is not owned. Dispose writes only the closing tag and never closes the
            // writer. The opening tag must already have been written by the caller.
            _textWriter = httpResponse;
            _containerTag = containerTag;
        }

        /// <summary>Writes the closing tag of the container.</summary>
        public void Dispose()
        {
            // The flag makes repeated Dispose calls write the closing tag only once.
            if (!_disposed)
            {
                _disposed = true;
                // For example, a tag of "div" writes "</div>".
                _textWriter.Write(string.Format("</{0}>", _containerTag));
            }
            GC.SuppressFinalize(this);
        }
    }
}
