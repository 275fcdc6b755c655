// Stand-in for the app's backend as the phone sees it behind a proxy: an HTTP proxy on 127.0.0.1 that serves the
// app's hosts itself and reaches nothing outside this machine.

using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.Logging;

namespace BackendStandIn
{
    /// <summary>
    /// The front is a raw TCP listener. A request in absolute form ("GET http://host/path HTTP/1.1") is passed on as
    /// it is to Kestrel, which routes it by its Host. "CONNECT host:port" to a served host is answered 200, TLS is
    /// ended with a certificate issued for that host by the server's own CA, and the HTTP inside goes to Kestrel the
    /// same way (marked as https). CONNECT to any other host is answered 502. Kestrel listens on two Unix sockets
    /// of a temporary folder, one for each kind.
    /// </summary>
    public sealed class BackendServer : IDisposable
    {
        readonly TcpListener _listener;
        readonly WebApplication _app;
        readonly string _socketDir;
        readonly string _plainSocket;
        readonly string _tlsSocket;
        readonly CancellationTokenSource _stop = new CancellationTokenSource();
        int _stopped;

        BackendServer(string dataDir, int port, string caDir)
        {
            var data = new Data(dataDir);
            caDir = caDir ?? Path.Combine(Path.GetDirectoryName(data.Dir), "obj", "ca");
            Certificates = new Certificates(caDir);
            Site = new Site(data, Certificates);

            _socketDir = Path.Combine(Path.GetTempPath(), "evsrv-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(_socketDir);
            _plainSocket = Path.Combine(_socketDir, "http");
            _tlsSocket = Path.Combine(_socketDir, "https");

            var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = data.Dir });
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(options =>
            {
                options.AddServerHeader = false;
                options.Limits.MaxRequestBodySize = 32 * 1024 * 1024;
                options.ListenUnixSocket(_plainSocket);
                options.ListenUnixSocket(_tlsSocket, listen => listen.Use(next => connection =>
                {
                    connection.Items[TlsMark] = true;
                    return next(connection);
                }));
            });
            _app = builder.Build();
            _app.Run(http =>
            {
                var items = http.Features.Get<Microsoft.AspNetCore.Connections.Features.IConnectionItemsFeature>();
                return Site.Handle(http, items != null && items.Items.ContainsKey(TlsMark));
            });
            _app.StartAsync().GetAwaiter().GetResult();

            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            Task.Run(AcceptLoop);
        }

        const string TlsMark = "backend-stand-in.tls";

        public int Port { get; }

        public Site Site { get; }

        public Certificates Certificates { get; }

        readonly System.Collections.Concurrent.ConcurrentDictionary<TcpClient, byte> _connections = new System.Collections.Concurrent.ConcurrentDictionary<TcpClient, byte>();
        bool _down;

        /// <summary>
        /// While true, the server drops the connections it has and closes each new one unanswered (the phone's requests fail).
        /// </summary>
        public bool Down
        {
            get => _down;
            set
            {
                _down = value;
                if (value)
                    foreach (var open in _connections.Keys)
                        open.Close();
            }
        }

        /// <summary>
        /// The PEM file of the CA that issues the hosts' certificates (also served at http://backend.local/ca.cer).
        /// </summary>
        public string CaCertificatePath => Certificates.CaCertificatePath;

        /// <summary>
        /// Starts the server on 127.0.0.1:port (0 = any free port) with the data of dataDir; the CA is kept in caDir,
        /// by default obj/ca beside the data folder.
        /// </summary>
        public static BackendServer Start(string dataDir, int port = 0, string caDir = null)
        {
            return new BackendServer(dataDir, port, caDir);
        }

        public void Stop()
        {
            if (Interlocked.Exchange(ref _stopped, 1) != 0) return;
            _stop.Cancel();
            _listener.Stop();
            Site.Chat.Dispose();
            Site.Push.Dispose();
            _app.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)_app).Dispose();
            try { Directory.Delete(_socketDir, true); } catch (IOException) { }
        }

        public void Dispose()
        {
            Stop();
        }

        async Task AcceptLoop()
        {
            while (!_stop.IsCancellationRequested)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync(_stop.Token);
                }
                catch (Exception) when (_stop.IsCancellationRequested)
                {
                    return;
                }
                catch (SocketException)
                {
                    continue;
                }
                _ = Task.Run(() => Serve(client));
            }
        }

        async Task Serve(TcpClient client)
        {
            using (client)
            {
                if (Down) return;
                _connections[client] = 0;
                try
                {
                    var stream = client.GetStream();
                    var head = await ReadHead(stream);
                    if (head == null) return;
                    var text = Encoding.ASCII.GetString(head.Buffer, 0, head.HeadLength);
                    var firstLine = text.Substring(0, text.IndexOf("\r\n", StringComparison.Ordinal));
                    var parts = firstLine.Split(' ');
                    if (parts.Length == 3 && parts[0] == "CONNECT")
                    {
                        await Tunnel(stream, parts[1], head);
                        return;
                    }
                    // An absolute-form request goes to Kestrel whatever its host, so it never
                    // reaches the named host the way it would through an ordinary proxy.
                    using (var inner = await ConnectInner(_plainSocket))
                    {
                        await inner.WriteAsync(head.Buffer, 0, head.Length);
                        await Pump(stream, inner);
                    }
                }
                catch (Exception e) when (e is IOException || e is SocketException || e is AuthenticationException || e is ObjectDisposedException || e is OperationCanceledException)
                {
                }
                finally
                {
                    _connections.TryRemove(client, out _);
                }
            }
        }

        async Task Tunnel(NetworkStream stream, string authority, Head head)
        {
            var colon = authority.LastIndexOf(':');
            var host = colon > 0 ? authority.Substring(0, colon) : authority;
            // Unlike an ordinary HTTP proxy, which would open a tunnel to any host it is asked
            // for, this one answers 502 for every host it does not serve and connects to nothing
            // outside the machine.
            if (!Site.Serves(host))
            {
                var refusal = Encoding.ASCII.GetBytes("HTTP/1.1 502 Bad Gateway\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                await stream.WriteAsync(refusal, 0, refusal.Length);
                return;
            }
            var ok = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection Established\r\n\r\n");
            await stream.WriteAsync(ok, 0, ok.Length);
            var rest = new MemoryStream(head.Buffer, head.HeadLength, head.Length - head.HeadLength);
            using (var ssl = new SslStream(new PrefixedStream(rest, stream), false))
            {
                await ssl.AuthenticateAsServerAsync(new SslServerAuthenticationOptions
                {
                    ServerCertificate = Certificates.For(host),
                    ClientCertificateRequired = false,
                    EnabledSslProtocols = SslProtocols.None,
                    ApplicationProtocols = new System.Collections.Generic.List<SslApplicationProtocol> { SslApplicationProtocol.Http11 }
                }, _stop.Token);
                using (var inner = await ConnectInner(_tlsSocket))
                    await Pump(ssl, inner);
            }
        }

        async Task<Stream> ConnectInner(string socketPath)
        {
            var socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
            await socket.ConnectAsync(new UnixDomainSocketEndPoint(socketPath), _stop.Token);
            return new NetworkStream(socket, true);
        }

        async Task Pump(Stream outer, Stream inner)
        {
            using (var done = CancellationTokenSource.CreateLinkedTokenSource(_stop.Token))
            {
                var up = outer.CopyToAsync(inner, 81920, done.Token);
                var down = inner.CopyToAsync(outer, 81920, done.Token);
                await Task.WhenAny(up, down);
                done.Cancel();
                try { await Task.WhenAll(up, down); } catch (Exception) { }
            }
        }

        sealed class Head
        {
            public byte[] Buffer;
            public int Length;
            public int HeadLength;
        }

        /// <summary>
        /// Reads until the end of the first request head; what was read past it stays in the buffer.
        /// </summary>
        static async Task<Head> ReadHead(Stream stream)
        {
            var buffer = new byte[16384];
            var length = 0;
            while (length < buffer.Length)
            {
                var read = await stream.ReadAsync(buffer, length, buffer.Length - length);
                if (read == 0) return null;
                var searchFrom = Math.Max(0, length - 3);
                length += read;
                for (var i = searchFrom; i + 3 < length; i++)
                    if (buffer[i] == '\r' && buffer[i + 1] == '\n' && buffer[i + 2] == '\r' && buffer[i + 3] == '\n')
                        return new Head { Buffer = buffer, Length = length, HeadLength = i + 4 };
            }
            return null;
        }

        /// <summary>
        /// Reads what was already taken from the connection first, then the connection; writes go to the connection.
        /// </summary>
        sealed class PrefixedStream : Stream
        {
            readonly Stream _prefix;
            readonly Stream _inner;

            public PrefixedStream(Stream prefix, Stream inner)
            {
                _prefix = prefix;
                _inner = inner;
            }

            public override bool CanRead => true;
            public override bool CanSeek => false;
            public override bool CanWrite => true;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            public override void Flush() => _inner.Flush();
            public override Task FlushAsync(CancellationToken cancellationToken) => _inner.FlushAsync(cancellationToken);

            public override int Read(byte[] buffer, int offset, int count)
            {
                var read = _prefix.Read(buffer, offset, count);
                return read > 0 ? read : _inner.Read(buffer, offset, count);
            }

            public override async ValueTask<int> ReadAsync(Memory<byte> buffer, CancellationToken cancellationToken = default)
            {
                var read = _prefix.Read(buffer.Span);
                return read > 0 ? read : await _inner.ReadAsync(buffer, cancellationToken);
            }

            public override Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
            {
                return ReadAsync(new Memory<byte>(buffer, offset, count), cancellationToken).AsTask();
            }

            public override void Write(byte[] buffer, int offset, int count) => _inner.Write(buffer, offset, count);

            public override ValueTask WriteAsync(ReadOnlyMemory<byte> buffer, CancellationToken cancellationToken = default) => _inner.WriteAsync(buffer, cancellationToken);

            public override Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken) => _inner.WriteAsync(buffer, offset, count, cancellationToken);

            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
            public override void SetLength(long value) => throw new NotSupportedException();
        }
    }
}
