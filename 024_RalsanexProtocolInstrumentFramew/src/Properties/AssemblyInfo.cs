using System.Runtime.CompilerServices;

// The framework's proxies (Castle DynamicProxy) implement its internal interfaces too.
[assembly: InternalsVisibleTo("DynamicProxyGenAssembly2")]
