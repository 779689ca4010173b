/*
 * Abstract stream endpoint whose subclasses supply all stream handling, while the base only keeps
 * the context passed to its constructor.
 */
namespace Platform
{
	public abstract class StreamEndpoint : IStreamChannel
	{
		private ChannelContext context;
		protected StreamEndpoint(ChannelContext context)
		{
			this.context = context;
		}
		public abstract System.IO.Stream GetOutput();
		public abstract System.IO.Stream GetBuffer();
		public abstract System.IO.Stream SetInput(System.IO.Stream stream);
		public abstract System.IO.Stream SetOutput(System.IO.Stream stream);
		public abstract void Flush();
		/// <summary>
		/// Returns the context stored at construction rather than a stream, and gives null if null
		/// was passed in.
		/// </summary>
		public ChannelContext GetInput()
		{
			return context;
		}
	}
}
