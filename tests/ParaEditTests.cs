using AssemblyTolSimu.DataService;
using AssemblyTolSimu.UCTL.ViewModel;
using System;
using System.Linq;
using System.Reflection;
using Xunit;

// AchieveService is one shared instance: the tests run one after another
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AssemblyTolSimu.Tests
{
    public class ParaEditTests
    {
        /// <summary>
        /// Sets every property through the view model that the edit window creates, each to its
        /// own value, and reads them all back through the one that the control creates: a setter
        /// that writes another field shows up as a wrong value.
        /// </summary>
        static void EditedValuesReadBack(Func<object> createViewModel)
        {
            object edit = createViewModel(), shown = createViewModel();
            PropertyInfo[] props = edit.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(p => p.CanWrite).ToArray();
            for (int i = 0; i < props.Length; i++)
                props[i].SetValue(edit, Value(props[i].PropertyType, i));
            for (int i = 0; i < props.Length; i++)
                Assert.Equal(Value(props[i].PropertyType, i), props[i].GetValue(shown));
        }

        static object Value(Type type, int i) =>
            type == typeof(int) ? 10 + i : type == typeof(string) ? $"/measure/{i}.txt" : (object)(100.25 + i);

        [Fact]
        public void BearingParametersEditedInTheWindowAreShownByTheControl()
        {
            EditedValuesReadBack(() => new BearingParaViewModel());
        }

        [Fact]
        public void StructParametersAndChosenFilesReachTheCalculation()
        {
            EditedValuesReadBack(() => new StructParaViewModel());
            StructParaViewModel viewModel = new StructParaViewModel();
            viewModel.strFileNameofEncoder = "/measure/encoder.txt";
            viewModel.dDisEncoder_X = 812.5;
            Assert.Equal("/measure/encoder.txt", AchieveService.Instance.strFileNameofEncoder);
            Assert.Equal(812.5, AchieveService.Instance.StructParaModel.dDisEncoder_X);
        }
    }
}
