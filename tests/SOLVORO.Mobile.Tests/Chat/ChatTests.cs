/*
 * Drives the chat pages of a signed-in host through the test device, which renders the current
 * page as numbered text lines and takes taps, typing and file picks. Most tests navigate straight
 * to the chat list through the navigation service; one launches the app and enters a host code to
 * reach it through the menu. OpenChatList, OpenChat and Write build on one another. OpenChat needs
 * the list shown so a guest's name can be tapped, and Write reads the message entry's number from
 * the current screen, so it only works once a conversation is open. Results are checked both on
 * screen, by page type and template cell types, and in the back end's stored messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Pages.Chat;
using SOLVORO.Mobile.Core.Pages.HostChat;
using SOLVORO.Mobile.Core.Services;
using SOLVORO.Mobile.Core.ViewModels;
using SOLVORO.Mobile.Tests.Harness;
using SOLVORO.Mobile.Tests.Services;
using Xamarin.Forms;
using Xunit;

namespace SOLVORO.Mobile.Tests.Chat
{
    /// <summary>
    /// The sample host Hugo's chats, opened as the menu opens them: the list with the guests' names,
    /// a conversation in its message templates, sending a message or a file, and the sends refused.
    /// </summary>
    public class ChatTests : ServiceTestBase
    {
        public ChatTests()
        {
            // Runs for each test after the base constructor and before any page is opened, so
            // every helper below opens the chats as this host.
            Settings.GuestReference = Guid.Parse("a0000000-0000-0000-0000-000000000003");
            Settings.UserId = "u-hugo";
            Settings.FirstName = "Hugo";
            Settings.LastName = "Marques";
        }

        private string OpenChatList()
        {
            // Navigation runs through Device.Step, like the other direct calls in these tests. The
            // page type is checked before the screen text is returned to the caller.
            _app.Device.Step(() => Resolve<INavigationService>().NavigateToAsync<HostChatViewModel>());
            Assert.IsType<HostChatPage>(_app.Device.CurrentPage);
            return _app.Device.Show();
        }

        private string OpenChat(string name)
        {
            OpenChatList();
            // The guest's name, as shown in the list, is the tap target that opens that
            // conversation.
            _app.Device.Tap(name);
            Assert.IsType<ChatPage>(_app.Device.CurrentPage);
            return _app.Device.Show();
        }

        /// <summary>
        /// The cells the conversation shows, top to bottom.
        /// </summary>
        private Type[] MessageCells()
        {
            // Assumes the page's Content is a Grid whose first child is the message ListView. Any
            // other layout makes one of these casts throw InvalidCastException.
            var list = (ListView)((Grid)((ContentPage)_app.Device.CurrentPage).Content).Children[0];
            // TemplatedItems holds the created cells, so the result shows which template each
            // message got. For example, an incoming and then an outgoing text give
            // IncomingMessageTemplate, then OutgoingMessageTemplate.
            var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            return Enumerable.Range(0, cells.Count).Select(i => cells[i].GetType()).ToArray();
        }

        private void Write(string text)
        {
            // Inputs show as lines such as '12. [Type a message]', and the text before the first
            // dot is the number Type expects. First throws InvalidOperationException if no line
            // has the placeholder.
            var entry = _app.Device.Show().Split('\n').First(l => l.Contains("[Type a message]")).Split('.')[0].Trim();
            _app.Device.Type(int.Parse(entry), text);
        }

        [Fact]
        public void TheHostOpensTheChatsFromTheMenu()
        {
            using (var app = AppHarness.Launch())
            {
                // Multiline lets ^ match at every line start, so the numbered code entry is found
                // anywhere on the first screen.
                var code = Regex.Match(app.Device.Show(), @"^(\d+)\. \[Enter code\]", RegexOptions.Multiline).Groups[1].Value;
                app.Device.Type(int.Parse(code), "HOST03");
                // Restarting after the code is entered brings up the menu built for a host.
                app.Restart();
                // The chats tab is a line holding only a tap target with that glyph. The $ anchors
                // the match to the end of that line.
                var tab = Regex.Match(app.Device.Show(), @"^(\d+)\. \(tap: \uf086\)$", RegexOptions.Multiline);
                Assert.True(tab.Success, "the host's menu has the chats tab");

                app.Device.Tap(tab.Groups[1].Value);

                Assert.IsType<HostChatPage>(app.Device.CurrentPage);
                // Each chat line reads '* name | last message'.
                Assert.Contains("* Anna Silva | At the registration desk in the main hall.", app.Device.Show());
            }
        }

        [Fact]
        public void TheChatListShowsTheSampleChatsWithTheGuestsNames()
        {
            var screen = OpenChatList();

            // The sample data gives exactly two conversations, each showing its guest's name and
            // latest text.
            Assert.Contains("2 chats", screen);
            Assert.Contains("* Ben Okafor | Here is a photo of the queue.", screen);
            Assert.Contains("* Anna Silva | At the registration desk in the main hall.", screen);
            // Crashes collects failures the device saw, and it must stay empty after the list
            // renders.
            Assert.Empty(_app.Device.Crashes);
        }

        [Fact]
        public async Task RefreshShowsAMessageThatArrivedSince()
        {
            OpenChatList();
            using (var client = new HttpClient())
            {
                // Posts a guest's message straight to the back end's HTTP API after the list is
                // already shown, so only a refresh can bring it in. EnsureSuccessStatusCode throws
                // if the post is refused.
                var message = "{\"MessageContent\":\"Found it, thanks!\",\"From\":\"u-ben\",\"EntityExternalReference\":\"u-ben\",\"EventExtRef\":\"" + EventReference + "\",\"Category\":\"chat\",\"Type\":1}";
                (await client.PostAsync(_app.ApiUrl + "/message/post", new StringContent(message, Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();
            }

            // '()' is the refresh control as it appears in the screen text. After tapping it, that
            // guest's line shows the new text as the latest message.
            _app.Device.Tap("()");

            Assert.Contains("* Ben Okafor | Found it, thanks!", _app.Device.Show());
        }

        [Fact]
        public void AChatShowsItsMessagesInTheirTemplates()
        {
            var screen = OpenChat("Anna Silva");

            Assert.Equal("Anna Silva", _app.Device.CurrentPage.Title);
            Assert.Contains("Hi, where do I pick up my badge?", screen);
            // One incoming and one outgoing text message, in that order. Assert.Equal compares the
            // arrays element by element.
            Assert.Equal(new[] { typeof(IncomingMessageTemplate), typeof(OutgoingMessageTemplate) }, MessageCells());

            _app.Device.Back();
            // Back returns to the list, so the other chat is opened without navigating again. That
            // chat holds a single incoming image message.
            _app.Device.Tap("Ben Okafor");
            Assert.Equal(new[] { typeof(IncomingImageMessageTemplate) }, MessageCells());
        }

        [Fact]
        public async Task ASentMessageAppearsInTheConversationAndOnTheBackEnd()
        {
            OpenChat("Anna Silva");

            Write("Desk 2, next to the cloakroom.");
            _app.Device.Tap("Send");

            Assert.Contains("Desk 2, next to the cloakroom.", _app.Device.Show());
            // The new message is added as the last cell, with the outgoing template.
            Assert.Equal(typeof(OutgoingMessageTemplate), MessageCells().Last());
            // Single throws unless exactly one stored message has this text, so a double send
            // fails here too.
            var sent = (await BackEndStore("Messages")).Single(m => (string)m["MessageContent"] == "Desk 2, next to the cloakroom.");
            // The recipient is the guest's user id, and the message is flagged as sent by the
            // host.
            Assert.Equal("u-anna", (string)sent["RecipientToAddress"]);
            Assert.True((bool)sent["IsHostMessage"]);
            _app.Device.Back();
            // Back on the list, the sent text is now that chat's latest message.
            Assert.Contains("* Anna Silva | Desk 2, next to the cloakroom.", _app.Device.Show());
        }

        [Fact]
        public async Task AnEmptyMessageIsNotSent()
        {
            OpenChat("Anna Silva");
            // The count is taken first, so whatever messages the sample data already holds do not
            // matter.
            var before = (await BackEndStore("Messages")).Count;

            // Send is tapped twice, first with the entry empty and then with only spaces. Neither
            // may reach the back end or add a cell.
            _app.Device.Tap("Send");
            Write("   ");
            _app.Device.Tap("Send");

            Assert.Equal(before, (await BackEndStore("Messages")).Count);
            // Still only the two sample cells.
            Assert.Equal(2, MessageCells().Length);
        }

        [Fact]
        public async Task AnAttachedFileIsSentAsAFileMessage()
        {
            OpenChat("Anna Silva");
            // The file goes into the harness's home folder, so the picker can return its path.
            var path = Path.Combine(_app.Home, "floor-plan.pdf");
            File.WriteAllBytes(path, new byte[] { 0x25, 0x50, 0x44, 0x46, 1, 2, 3 });

            _app.Device.Tap("Attach");
            // Pick answers the picker that Attach opened with this path.
            _app.Device.Pick(path);

            Assert.Equal(typeof(OutgoingFileMessageTemplate), MessageCells().Last());
            // The message text is the file name. The stored location ends with '-' plus that name,
            // so something is put in front of the name when it is stored.
            var sent = (await BackEndStore("Messages")).Single(m => (string)m["MessageContent"] == "floor-plan.pdf");
            Assert.Equal("application/pdf", (string)sent["AttachmentFileContentType"]);
            Assert.EndsWith("-floor-plan.pdf", (string)sent["AttachmentFileLocationUri"]);
        }

        [Fact]
        public async Task ASendTheBackEndDoesNotTakeIsReported()
        {
            OpenChat("Anna Silva");
            // With the back end stopped, the send fails at the server rather than being refused
            // for being offline.
            await _app.BackEnd.StopAsync();
            // The stand-in device takes an unreachable back end for a lost network within two
            // seconds; this phone keeps its network, so it is put back online once that has happened.
            SpinWait.SpinUntil(() => !Core.App.IsOnline, 5000);
            _app.Device.Step(() => Core.App.IsOnline = true);

            Write("Are you there?");
            _app.Device.Tap("Send");

            // The failure is shown on screen, and no cell is added for the unsent text.
            Assert.Contains("The message could not be sent.", _app.Device.Show());
            Assert.Equal(2, MessageCells().Length);
        }
    }
}
