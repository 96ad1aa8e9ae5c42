/*
 * Finds an installation directory by testing candidate folders in order: caller-supplied paths
 * first, skipping null or blank ones, then a fixed list of default folders under both Program
 * Files locations. The first match wins, so callers can override the defaults. The candidate
 * sequence is produced lazily, and each search stops at the first hit. ResolveRequiredFile turns a
 * failed search into an exception.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZenneRel.Tools
{
    public static class OptimaInstallationPath
    {
        private static readonly string[] DefaultCandidates =
        {
            @"C:\Program Files\Comarch ERP Optima",
            @"C:\Program Files\COMARCH OPT!MA",
            @"C:\Program Files\CDN OPT!MA",
            @"C:\Program Files\Comarch OPT!MA",
            @"C:\Program Files (x86)\Comarch ERP Optima",
            @"C:\Program Files (x86)\COMARCH OPT!MA",
            @"C:\Program Files (x86)\CDN OPT!MA",
            @"C:\Program Files (x86)\Comarch OPT!MA"
        };

        public static string ResolveExistingDirectory(params string[] additionalCandidates)
        {
            return BuildCandidates(additionalCandidates).FirstOrDefault(Directory.Exists);
        }

        public static string ResolveExistingDirectoryContaining(string relativePath, params string[] additionalCandidates)
        {
            // Path.Combine returns relativePath unchanged when it is rooted, so an absolute
            // relativePath matches at the first candidate whenever that file exists.
            return BuildCandidates(additionalCandidates).FirstOrDefault(candidate => File.Exists(Path.Combine(candidate, relativePath)));
        }

        public static string ResolveRequiredFile(string relativePath, params string[] additionalCandidates)
        {
            var installationDirectory = ResolveExistingDirectoryContaining(relativePath, additionalCandidates);
            if (string.IsNullOrWhiteSpace(installationDirectory))
                throw new DirectoryNotFoundException("Nie wiem gdzie jest optima!?");

            var fullPath = Path.Combine(installationDirectory, relativePath);
            // The directory search already proved this file exists, so this throws only if the
            // file disappears between the two checks.
            if (!File.Exists(fullPath))
                throw new FileNotFoundException("Nie znaleziono pliku Optimy: " + fullPath, fullPath);

            return fullPath;
        }

        private static IEnumerable<string> BuildCandidates(IEnumerable<string> additionalCandidates)
        {
            // A null params array, passed explicitly, is tolerated, and the default folders are
            // still yielded.
            if (additionalCandidates != null)
            {
                foreach (var candidate in additionalCandidates.Where(candidate => !string.IsNullOrWhiteSpace(candidate)))
                    yield return candidate;
            }

            foreach (var candidate in DefaultCandidates)
                yield return candidate;
        }
    }
}
