/*
 * Gives view models a PropertyChanged event that subclasses raise through OnPropertyChanged after
 * changing a property.
 */
using System.ComponentModel;

namespace clUtils.gui {
	public class NotifiableViewModel : INotifyPropertyChanged {
		public event PropertyChangedEventHandler PropertyChanged;


		protected void OnPropertyChanged(string propertyName) {
			// Copying the handler first means an unsubscribe between the check and the call cannot
			// lead to a null call.
			PropertyChangedEventHandler temp = this.PropertyChanged;
			if (temp != null) {
				temp(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
