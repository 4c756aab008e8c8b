// fixpoint: which first-commit files compile with the current stand-ins and src. Writes NotYetBuilt.props.
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using System.Text.RegularExpressions;
// usage: fix ROOT
string root = Path.GetFullPath(args[0]);
bool verbose = args.Contains("-v");
var opts = new CSharpParseOptions(LanguageVersion.Latest);
// Reference assemblies come from the last pack folder in string order, and every dll in its
// ref/net10.0 folder is referenced.
var refDir = Directory.GetDirectories("/usr/share/dotnet/packs/Microsoft.NETCore.App.Ref").OrderBy(x=>x).Last() + "/ref/net10.0";
var refs = Directory.GetFiles(refDir, "*.dll").Select(p => (MetadataReference)MetadataReference.CreateFromFile(p)).ToList();
// A missing folder gives no files, so absent folders in the lists below are skipped; obj and bin
// are matched with '/' separators.
IEnumerable<string> Cs(string d) => Directory.Exists(d) ? Directory.GetFiles(d, "*.cs", SearchOption.AllDirectories).Where(f => !f.Contains("/obj/") && !f.Contains("/bin/")) : new string[0];
// Paths outside root pass through unchanged.
string Rel(string p) => p.StartsWith(root + "/") ? p.Substring(root.Length + 1) : p;
var copt = new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary, allowUnsafe: true, nullableContextOptions: NullableContextOptions.Disable);
// UnityEngine stub
var uFiles = Cs(root + "/stubs/UnityEngine").ToList();
var uComp = CSharpCompilation.Create("UnityEngine", uFiles.Select(f => CSharpSyntaxTree.ParseText(File.ReadAllText(f), opts, path: f)), refs, copt);
var uErr = uComp.GetDiagnostics().Where(d => d.Severity == DiagnosticSeverity.Error).ToList();
foreach (var d in uErr) Console.WriteLine("UNITY " + Rel(d.Location.GetLineSpan().Path ?? "") + ":" + (d.Location.GetLineSpan().StartLinePosition.Line + 1) + ": " + d.Id + " " + d.GetMessage());
// Every game compile references the stub assembly, so any error in it stops the run with exit code
// 1.
if (uErr.Count > 0) return 1;
var allRefs = refs.ToList(); allRefs.Add(uComp.ToMetadataReference());
var firstDirs = new[] { "001_1Min", "002_Assets", "003_client", "004_Clientmaster" };
// the first commit's own files (files added beside them later, such as partial halves, are ours)
var git = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("git", "ls-tree -r --name-only a405f9f75e2b638a21df0f6d44dafdb4275802c0") { WorkingDirectory = root, RedirectStandardOutput = true });
// Git lists paths relative to root with '/', so joining them to root makes them match the full
// paths from Cs; the trailing empty line is dropped by the .cs filter. Output is read before
// WaitForExit, so a full pipe cannot block the child.
var firstSet = new HashSet<string>(git.StandardOutput.ReadToEnd().Split('\n').Where(l => l.EndsWith(".cs")).Select(l => root + "/" + l));
git.WaitForExit();
var first = firstDirs.SelectMany(d => Cs(root + "/" + d)).Where(f => firstSet.Contains(f)).ToList();
// Files in these folders that the git revision does not track count as ours and are never
// excluded.
var ourFirstDir = firstDirs.SelectMany(d => Cs(root + "/" + d)).Where(f => !firstSet.Contains(f)).ToList();
var ours = new[] { "005_Game/src", "stubs/NGUI", "stubs/PureMVC", "stubs/Sdk" }.SelectMany(d => Cs(root + "/" + d)).Concat(ourFirstDir).ToList();
var trees = first.Concat(ours).ToDictionary(f => f, f => CSharpSyntaxTree.ParseText(File.ReadAllText(f), opts, path: f));
// manual excludes (kept, with reason): lines "path<TAB>reason" in root/005_Game/keep-out.txt (not used unless present)
var removed = new Dictionary<string, string>();
var set = new HashSet<string>(trees.Keys);
// Removing a file can break others that used its types, so rounds repeat until no tracked file
// fails; each round removes at least one, so the loop ends after at most first.Count + 1 rounds.
for (int round = 0; ; round++) {
  var comp = CSharpCompilation.Create("Game", set.Select(f => trees[f]), allRefs, copt);
  var errs = comp.GetDiagnostics().Where(d => d.Severity == DiagnosticSeverity.Error).ToList();
  // Errors with no source path group under "", which is not in first, so they count as ours.
  var byFile = errs.GroupBy(d => d.Location.GetLineSpan().Path ?? "").ToDictionary(g => g.Key, g => g.ToList());
  var firstBad = byFile.Keys.Where(f => first.Contains(f)).ToList();
  var ourBad = byFile.Keys.Where(f => !first.Contains(f)).ToList();
  // Without -f, errors in our files stop the run on round 0, and it exits 1 if tracked files also
  // fail; with -f they are ignored until the tracked files compile.
  if (firstBad.Count == 0 || (ourBad.Count > 0 && round == 0 && !args.Contains("-f"))) {
    foreach (var f in ourBad) foreach (var d in byFile[f].Take(20)) Console.WriteLine("OURS " + Rel(f) + ":" + (d.Location.GetLineSpan().StartLinePosition.Line + 1) + ": " + d.Id + " " + d.GetMessage());
    if (ourBad.Count > 0 && firstBad.Count > 0) { Console.WriteLine("errors in our files; fix them (or -f)"); return 1; }
    break;
  }
  foreach (var f in firstBad) {
    // Sorting by position and then id gives a stable order of names and a stable fallback reason.
    var ds = byFile[f].OrderBy(d => d.Location.SourceSpan.Start).ThenBy(d => d.Id).ToList();
    var names = new List<string>();
    foreach (var d in ds) {
      var msg = d.GetMessage(); Match m;
      // The patterns match the English wording of these diagnostics; CS0234 gives "Namespace.Name"
      // and CS1061 or CS0117 give "Type.Member".
      if ((d.Id == "CS0246" || d.Id == "CS0103") && (m = Regex.Match(msg, "name '([^']+)'")).Success) names.Add(m.Groups[1].Value);
      else if (d.Id == "CS0234" && (m = Regex.Match(msg, "name '([^']+)' does not exist in the namespace '([^']+)'")).Success) names.Add(m.Groups[2].Value + "." + m.Groups[1].Value);
      else if ((d.Id == "CS1061" || d.Id == "CS0117") && (m = Regex.Match(msg, "^'([^']+)' does not contain a definition for '([^']+)'")).Success) names.Add(m.Groups[1].Value + "." + m.Groups[2].Value);
    }
    var nm = names.Distinct().ToList();
    // With eight distinct names a to h the reason is "waits for a, b, c, d, e, f, ..."; with none
    // it is the first diagnostic's id and message.
    string reason = nm.Count > 0 ? "waits for " + string.Join(", ", nm.Take(6)) + (nm.Count > 6 ? ", ..." : "") : ds[0].Id + " " + ds[0].GetMessage();
    // The reason is written inside an XML comment in the props file, where "--" may not appear.
    reason = reason.Replace("--", "-").Replace("<", "(").Replace(">", ")").Replace("&", "and");
    if (verbose) foreach (var d in ds.Take(5)) Console.WriteLine("  " + Rel(f) + ":" + (d.Location.GetLineSpan().StartLinePosition.Line + 1) + ": " + d.Id + " " + d.GetMessage());
    // "(then) " marks files that failed only after other files were removed.
    removed[f] = (round == 0 ? "" : "(then) ") + reason;
    set.Remove(f);
  }
}
Console.WriteLine($"first-commit files compiled: {first.Count - removed.Count} of {first.Count}");
var sb = new System.Text.StringBuilder();
sb.Append("<Project>\n  <!-- First-commit files that do not compile yet, each with what it waits for. The list shrinks as the gaps are written. -->\n  <ItemGroup>\n");
// Ordinal sorting keeps the output identical between runs.
foreach (var kv in removed.OrderBy(k => k.Key, StringComparer.Ordinal))
  sb.Append($"    <Compile Remove=\"../{Rel(kv.Key)}\" /><!-- {kv.Value} -->\n");
sb.Append("  </ItemGroup>\n</Project>\n");
// With -n nothing is written but the count is still printed.
if (!args.Contains("-n")) File.WriteAllText(root + "/005_Game/NotYetBuilt.props", sb.ToString());
return 0;
