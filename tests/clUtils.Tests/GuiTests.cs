/*
 * Checks that NotifiableViewModel reports property changes with itself as sender, and that
 * RelayCommand uses its predicate, action and change event.
 */
using System.Collections.Generic;
using clUtils.gui;
using Xunit;

namespace clUtils.Tests {
	public class GuiTests {
		private class ViewModel : NotifiableViewModel {
			public void Change(string name) {
				this.OnPropertyChanged(name);
			}
		}


		[Fact]
		public void OnPropertyChangedRaisesPropertyChanged() {
			ViewModel model = new ViewModel();
			// This is raised before any handler is attached, so it must not throw and must not be
			// recorded.
			model.Change("Name");
			List<string> names = new List<string>();
			model.PropertyChanged += (sender, e) => { Assert.Same(model, sender); names.Add(e.PropertyName); };
			model.Change("Name");
			Assert.Equal(new[] { "Name" }, names);
		}


		[Fact]
		public void RelayCommandChecksExecutesAndNotifies() {
			object received = null;
			RelayCommand command = new RelayCommand(p => p is int, p => received = p);
			Assert.True(command.CanExecute(1));
			Assert.False(command.CanExecute("one"));
			// With no predicate given, the command accepts any parameter.
			Assert.True(new RelayCommand(null, null).CanExecute("one"));
			command.Execute(42);
			Assert.Equal(42, received);
			int raised = 0;
			command.CanExecuteChanged += (sender, e) => ++raised;
			// One call must raise the event exactly once.
			command.RaiseCanExecuteChanged();
			Assert.Equal(1, raised);
		}
	}
}
