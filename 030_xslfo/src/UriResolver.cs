/*
 * Builds a base URI for the directory of a path and appends relative names to it. The constructor
 * resolves a relative path against the working directory and keeps only its directory part.
 * Combine switches non-http paths to the file scheme, trims the path back to a "/" and appends the
 * name with its slashes made forward.
 */
using System;

using torbera.logging;

using torbera.layout.area.inline;
using torbera.layout.area.writer;

internal class UriResolver {
	private UriBuilder builder;
	private String path;
	
	public UriResolver(String value) {
		path = value;
	
		if (!UriHelper.IsAbsoluteOrUrl(path)) {
			path = UriHelper.ResolvePath(path);
		}
		
		path = UriHelper.GetDirectoryOf(path);
	
		builder = new UriBuilder(path);
	}

	public void ConvertToFileScheme() {
		if (path != null && !path.StartsWith("http")) {
			builder.Scheme = "file";
		}
	}

	/// <summary>
	/// Removes characters from the end until the path ends with "/", taking "%20" and "%252" off as
	/// whole units.
	/// </summary>
	public void TrimPathSuffix() {
		String s = builder.Path;
		while (s != null && s.Length > 0 && !s.EndsWith("/")) {
			if (s.EndsWith("%252")) {
				builder.Path = s.Substring(0, s.Length - "%252".Length);
			} else if (s.EndsWith("%20")) {
				builder.Path = s.Substring(0, s.Length - "%20".Length);
			} else {
				builder.Path = s.Substring(0, s.Length - 1);
			}
			s = builder.Path;
		}
	}

	public Uri GetUri() {
		return builder.Uri;
	}

	public Uri Combine(String a) {
		ConvertToFileScheme();
		
		TrimPathSuffix();
		
		a = a.Replace("\\", "/");
		
		builder.Path += a;

		ApplyChanges();

		return builder.Uri;
	}

	public void ApplyChanges() {
	}
}
