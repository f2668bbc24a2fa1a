/*
 * Builds the ticket cards of TicketWalletPage. The loader creates a card from the item template
 * and attaches a new tap recognizer to each pass button found in the card, so those taps reach the
 * page's handler.
 */
using System.Collections.Generic;
using System.Linq;
using SOLVORO.Mobile.Core.Controls;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Pages.TicketWallet
{
    public partial class TicketWalletPage : ContentPage
    {
        Page Page;
        new CustomTitleView Title;

        /// <summary>
        /// The ticket card: CreateTicketItemTemplate (TicketWalletPage.TicketItemTemplate.cs), whose pass button's
        /// taps go to TapGestureRecognizer_OnTapped.
        /// </summary>
        private sealed class TicketCardTemplateLoader
        {
            internal object[] parentValues;
            internal TicketWalletPage root;

            internal object LoadDataTemplate()
            {
                var card = (View)root.CreateTicketItemTemplate().CreateContent();
                // Descendants walks the logical tree depth first, with the card itself included,
                // so pass buttons nested inside layouts are found too.
                foreach (var passButton in Descendants(card).OfType<PasskitAddPassButton>())
                {
                    var tap = new TapGestureRecognizer();
                    tap.Tapped += root.TapGestureRecognizer_OnTapped;
                    passButton.GestureRecognizers.Add(tap);
                }
                return card;
            }

            static IEnumerable<Element> Descendants(Element element)
            {
                return new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Descendants));
            }
        }
    }
}
