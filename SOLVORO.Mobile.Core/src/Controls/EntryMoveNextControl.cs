/*
 * An Entry that moves focus to the View in NextEntry when its Completed event fires, so a chain of
 * these entries can be filled in order without tapping each field.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Controls
{
	public class EntryMoveNextControl : Entry
	{
		public View NextEntry
		{
			get => (View)GetValue(NextEntryProperty);
			set => SetValue(NextEntryProperty, value);
		}

		public static readonly BindableProperty NextEntryProperty =
			BindableProperty.Create(nameof(NextEntry), typeof(View), typeof(Entry), null,
				BindingMode.OneWay, null, null, null, null, null);

		protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);

			this.Completed += (sender, e) =>
			{
				OnNext();
			};
		}

		/// <summary>
		///     Focuses the next entry
		/// </summary>
		public void OnNext()
		{
			// If NextEntry is not set, the null-conditional call does nothing and focus stays
			// where it is.
			this.NextEntry?.Focus();
		}
	}
}
