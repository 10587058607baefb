using AssemblyTolSimu.UCTL.ViewModel;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Xunit;

namespace AssemblyTolSimu.Tests
{
    public class XamlBindingTests
    {
        static string SrcDir([CallerFilePath] string testFile = "") => Path.Combine(Path.GetDirectoryName(testFile), "..", "src");

        /// <summary>
        /// WPF drops a binding with a wrong path silently, and WPF does not run here: every path in
        /// these views must name a public property of the view model that the code-behind sets as
        /// the DataContext.
        /// </summary>
        [Fact]
        public void EveryBindingPathNamesAPropertyOfTheViewModelSetAsDataContext()
        {
            foreach (string view in new[] { "UCTL_BearingPara", "WND_BearingParaEdit", "UCTL_StructPara", "WND_StructParaEdit" })
            {
                string codeBehind = File.ReadAllText(Path.Combine(SrcDir(), view + ".xaml.cs"));
                string viewModelName = Regex.Match(codeBehind, @"DataContext = new ViewModel\.(\w+)\(").Groups[1].Value;
                Type viewModel = typeof(BearingParaViewModel).Assembly.GetType("AssemblyTolSimu.UCTL.ViewModel." + viewModelName, true);
                MatchCollection paths = Regex.Matches(File.ReadAllText(Path.Combine(SrcDir(), view + ".xaml")), @"\{Binding (?:Path=)?(\w+)");
                Assert.NotEmpty(paths);
                foreach (Match path in paths)
                    Assert.True(viewModel.GetProperty(path.Groups[1].Value) != null, $"{view}: {path.Groups[1].Value} is not a property of {viewModelName}");
            }
        }
    }
}
