/*
 * Exercises the message, note and survey services against the fresh back end and signed-in guest
 * that ServiceTestBase sets up. Each test checks both what a service returns and what the back
 * end's store collections hold afterwards. Services are resolved through the app's locator, so
 * they are composed as in the app, and back-end state is read over HTTP through BackEndStore. The
 * last test first fills the local store while online, then switches the app offline and expects
 * every read to come from the local database with no error traced.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SOLVORO.Mobile.Core.DataServices;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Data.Entity;
using Xunit;

namespace SOLVORO.Mobile.Tests.Services
{
    /// <summary>
    /// Messages and chats, notes and surveys.
    /// </summary>
    public class MessageAndSurveyServiceTests : ServiceTestBase
    {
        [Fact]
        public async Task MessagesAreSyncedAndMarkedRead()
        {
            var messages = Resolve<IMessageService>();

            // This call is the sync under test: afterwards the result must hold both sample
            // messages, and the keynote message must also be found through its entity reference
            // n-keynote.
            var synced = await messages.GetAll(MessageType.pushNotification, true, AnnaUserId);
            // Single throws if the keynote message appears more than once, so this also checks
            // that the sync adds no duplicate.
            var keynote = synced.Single(m => m.ExternalReference == "msg-keynote");
            Assert.Contains(synced, m => m.ExternalReference == "msg-welcome");
            Assert.Equal(keynote.Id, (await messages.GetByEntityExternalReference("n-keynote")).Id);

            // Marking as read has to show in two places: the local ReadDate and the back end's
            // OpenedDate on the same message.
            await messages.MarkMessageAsRead(keynote.Id);

            Assert.NotNull((await messages.GetById(keynote.Id)).ReadDate);
            Assert.NotNull((await BackEndStore("Messages")).Single(m => (string)m["ExternalReference"] == "msg-keynote")["OpenedDate"]);
        }

        [Fact]
        public async Task AMessageKeepsItsEntityReferenceWhenSyncedAgain()
        {
            var welcome = (await Resolve<IMessageService>().GetAll(MessageType.pushNotification, true, AnnaUserId)).Single(m => m.ExternalReference == "msg-welcome");
            var firstSync = welcome.EntityExternalReference;

            // A second sync for the same user must not replace the entity reference the first sync
            // recorded; the check reads the message again by its own external reference.
            await Resolve<IMessageService>().GetAll(MessageType.pushNotification, true, AnnaUserId);

            Assert.Equal(firstSync, (await Resolve<IMessageService>().GetByExternalReference("msg-welcome")).EntityExternalReference);
        }

        [Fact]
        public async Task ASentMessageIsStoredWithTheBackEndsReferenceAndChatsAreListed()
        {
            var messages = Resolve<IMessageService>();

            // Only the text is given; the test then finds the sent message among the chat messages
            // by that body.
            await messages.SendMessage("See you at the keynote");

            var sent = (await messages.GetAll(MessageType.chat, false, AnnaUserId)).Single(m => m.Body == "See you at the keynote");
            // The external reference on the local copy must be one the back end stored, which ties
            // the two records together.
            Assert.Contains(await BackEndStore("Messages"), m => (string)m["ExternalReference"] == sent.ExternalReference);
            var chats = await messages.GetChats();
            Assert.Contains(chats, c => c.MessageContent == "See you at the keynote");
            // Assert.All passes on an empty list, but the Contains above rules that out, so every
            // listed chat must carry the event reference set by ServiceTestBase.
            Assert.All(chats, c => Assert.Equal(EventReference, c.EventExtRef));
        }

        [Fact]
        public async Task AnAttachmentIsUploadedAndPostedWithItsUrl()
        {
            var messages = Resolve<IMessageService>();

            // The overload that takes only a stream, a file name and a content type must return a
            // non-empty image URL.
            var upload = await messages.UploadContentAsync(new MemoryStream(new byte[] { 137, 80, 78, 71 }), "photo.png", "image/png");
            Assert.False(string.IsNullOrEmpty(upload.ImageUrl));

            // The overload that also takes a message DTO returns the external reference of the
            // message it posts, and that back-end record's attachment URI must end in the uploaded
            // file's .png extension.
            var reference = await messages.UploadContentAsync(new Core.DataServices.DTO.MessageDTO { MessageContent = "Our table", EventExtRef = EventReference, Category = "chat", Type = MessageType.chat, IsActive = true, SentDate = DateTime.UtcNow },
                new MemoryStream(new byte[] { 137, 80, 78, 71 }), "table.png", "image/png");

            var posted = (await BackEndStore("Messages")).Single(m => (string)m["ExternalReference"] == reference);
            Assert.EndsWith(".png", (string)posted["AttachmentFileLocationUri"]);
        }

        [Fact]
        public async Task NotesAreCreatedReadAndClearedOneOrAll()
        {
            var notes = Resolve<INoteService>();
            // The test keeps a reference to this note and relies on CreateNote setting first.Id,
            // so the note can be read back by id.
            var first = new Note { Title = "Keynote", Body = "Room A", CreatedDate = DateTime.UtcNow };
            await notes.CreateNote(first);
            await notes.CreateNote(new Note { Title = "Dinner", CreatedDate = DateTime.UtcNow });
            await notes.CreateNote(new Note { Title = "Taxi", CreatedDate = DateTime.UtcNow });
            Assert.Equal("Room A", (await notes.GetById(first.Id)).Body);

            await notes.ClearNotes(first.Id);
            // An id that matches no note (9999) must change nothing: the two remaining notes stay.
            await notes.ClearNotes(9999);
            Assert.Equal(new[] { "Dinner", "Taxi" }, (await notes.GetAll()).Select(n => n.Title).OrderBy(t => t));

            // Passing null clears every remaining note.
            await notes.ClearNotes(null);
            Assert.Empty(await notes.GetAll());
            // After these clears the database is expected to hold exactly two rows with a
            // DeleteDate, and GetAll returns none of them.
            Assert.Equal(2, Core.App.Database.Notes.Count(n => n.DeleteDate != null));
        }

        [Fact]
        public async Task ASurveyIsFetchedAndItsResponseSubmitted()
        {
            var surveys = Resolve<ISurveyService>();

            var survey = await surveys.GetSurvey("survey-feedback");
            // The sample feedback survey has five questions, and each of them must have question
            // text.
            Assert.Equal(5, survey.Questions.Count);
            Assert.All(survey.Questions, q => Assert.False(string.IsNullOrEmpty(q.Question)));

            var response = new FullSurveyResponseDTO { SurveyExternalReference = "survey-feedback", GuestExternalReference = AnnaReference, CompleteDate = DateTime.UtcNow };
            // One answer, to the first question, is enough for SubmitResponse to return true here.
            response.Responses.Add(new SurveyQuestionResponseDTO { QuestionExternalReference = survey.Questions.First().ExternalReference, Response = "Great" });
            Assert.True(await surveys.SubmitResponse(response));

            // Fetching the survey again after submitting shows a CompleteDate, and the back end's
            // SurveyResponses holds the answer as the first entry of Responses.
            Assert.NotNull((await surveys.GetSurvey("survey-feedback")).CompleteDate);
            Assert.Contains(await BackEndStore("SurveyResponses"), r => (string)r["SurveyExternalReference"] == "survey-feedback" && (string)r["Responses"][0]["Response"] == "Great");
        }

        [Fact]
        public async Task RecurringSurveysAndThePendingCountFollowTheResponses()
        {
            var surveys = Resolve<ISurveyService>();
            var daily = await surveys.GetSurvey("survey-daily");
            // As the guest's sync stores it from the event's recurring surveys.
            Core.App.Database.Add(new RecurringSurvey { ExternalReference = "rs-daily", Survey = daily, SurveyId = daily.Id, EventUserId = daily.EventUserId, StartDate = DateTime.UtcNow.Date, EndDate = DateTime.UtcNow.Date.AddDays(2), CreatedDate = DateTime.UtcNow });
            // The row is saved before any service call so that the recurring-survey query sees it;
            // its window runs from today to two days ahead.
            await Core.App.Database.SaveChangesAsync();

            // Assert.Single fails on zero or on several, so this also checks that the recurring
            // survey is listed once.
            Assert.Equal("rs-daily", Assert.Single(await surveys.GetRecurringSurveys()).ExternalReference);
            Assert.Equal(1, await surveys.GetPendingSurveyCountAsync());

            // A response with no answers and no guest reference is submitted for the daily survey;
            // the pending count is then read through a newly resolved service and must drop from 1
            // to 0.
            await surveys.SubmitResponse(new FullSurveyResponseDTO { SurveyExternalReference = "survey-daily", CompleteDate = DateTime.UtcNow });

            Assert.Equal(0, await Resolve<ISurveyService>().GetPendingSurveyCountAsync());
        }

        [Fact]
        public async Task OfflineEachServiceReadsTheStoreOnly()
        {
            // Every service is called once while online, so each has its data in the local store
            // before the connection goes.
            await Resolve<IContactService>().GetContactList("cl-event");
            await Resolve<ICouponService>().GetCoupons(true);
            await Resolve<ILocationsService>().GetLocations(true);
            await Resolve<ILocationsService>().GetLocationMap("map-venue");
            await Resolve<IMessageService>().GetAll(MessageType.pushNotification, true, AnnaUserId);
            await Resolve<IPhraseService>().GetPhrases();
            await Resolve<ISocialFeedService>().GetFeedSetting("sfs-summit");
            await Resolve<ISocialFeedService>().GetFeedItems(true);
            await Resolve<ISurveyService>().GetSurvey("survey-feedback");

            Core.App.IsOnline = false;
            // Besides the IsOnline flag, the SOLVORO_API_URL variable is set, so any request built
            // from it points at port 9 on the local machine instead of the test back end.
            Environment.SetEnvironmentVariable("SOLVORO_API_URL", "http://127.0.0.1:9");

            // ErrorsTrackedDuring counts error events traced while the block runs; any service
            // that traces an error here raises the count above zero.
            var errors = await ErrorsTrackedDuring(async () =>
            {
                Assert.Equal(3, (await Resolve<IContactService>().GetContactList("cl-event")).Contacts.Count);
                Assert.Equal(2, (await Resolve<ICouponService>().GetCoupons(true)).Count);
                Assert.Equal(3, (await Resolve<ILocationsService>().GetLocations(true)).Count());
                Assert.Single((await Resolve<ILocationsService>().GetLocationMap("map-venue")).Layers);
                Assert.Contains(await Resolve<IMessageService>().GetAll(MessageType.pushNotification, true, AnnaUserId), m => m.ExternalReference == "msg-welcome");
                // No chats are expected offline: GetChats is the one read that was not called
                // before going offline.
                Assert.Empty(await Resolve<IMessageService>().GetChats());
                Assert.Equal(3, (await Resolve<IPhraseService>().GetPhrases()).Count());
                Assert.NotNull(await Resolve<ISocialFeedService>().GetFeedSetting("sfs-summit"));
                Assert.Equal(2, (await Resolve<ISocialFeedService>().GetFeedItems(true)).Count());
                Assert.Equal(5, (await Resolve<ISurveyService>().GetSurvey("survey-feedback")).Questions.Count);
                // The upload cannot succeed offline, so it must return false, yet without tracing
                // an error.
                Assert.False(await Resolve<ISocialFeedService>().UploadContentAsync(new Core.DataServices.DTO.SocialFeedContentDTO(), new MemoryStream(), "x.jpg"));
            });

            Assert.Equal(0, errors);
        }
    }
}
