/*
 * Wraps another HttpContent so that sending it reports progress: the body is copied to the request
 * stream in fixed-size chunks, and each chunk triggers the callback with bytes sent so far and the
 * total from Content-Length. Headers are copied at construction, and disposing this object
 * disposes the wrapped content.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace AtomPluginGUI.Program
{
	// Адаптер для ProgressableStreamContent

	class ProgressableStreamContent : HttpContent
	{
		/// <summary>
		/// Размер куска данных, который будет отправляться на сервер. Задается в байтах.
		/// </summary>
		private const int defaultBufferSize = 20 * 1024; // 20 kb

		private HttpContent content;
		private int bufferSize;
		private Action<long, long> progress;

		public ProgressableStreamContent( HttpContent content, Action<long, long> progress ) : this( content, defaultBufferSize, progress )
		{
		}

		public ProgressableStreamContent( HttpContent content, int bufferSize, Action<long, long> progress )
		{
			if ( content == null )
			{
				throw new ArgumentNullException( "content" );
			}
			if ( bufferSize <= 0 )
			{
				throw new ArgumentOutOfRangeException( "bufferSize" );
			}

			this.content = content;
			this.bufferSize = bufferSize;
			this.progress = progress;

			foreach ( var h in content.Headers )
			{
				this.Headers.Add( h.Key, h.Value );
			}
		}

		protected override Task SerializeToStreamAsync( Stream stream, TransportContext context )
		{
			return Task.Run( async () =>
			{
				// With the default 20 KB buffer and a 50000-byte body, if every read fills the
				// buffer the callback sees 20480, 40960 and then 50000 uploaded bytes.
				var buffer = new Byte[ this.bufferSize ];
				long size;
				TryComputeLength( out size );
				long uploaded = 0;

				using ( var sinput = await content.ReadAsStreamAsync() )
				{
					while ( true )
					{
						var length = sinput.Read( buffer, 0, buffer.Length );
						if ( length <= 0 )
						{
							break;
						}

						uploaded += length;
						// Progress is reported before the chunk is written, so the count runs one
						// chunk ahead of the bytes actually delivered.
						progress?.Invoke( uploaded, size );

						stream.Write( buffer, 0, length );
						stream.Flush();
					}
				}

				stream.Flush();
			} );
		}

		protected override bool TryComputeLength( out long length )
		{
			// A missing Content-Length gives 0, so the callback then receives 0 as the total.
			length = content.Headers.ContentLength.GetValueOrDefault();
			return true;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				content.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
