/*
 * Takes the registered sample guest from the home page's "Rate the event" into the survey screen.
 * The tests check how each question type renders, how answers are sent, and how the app handles a
 * required question left empty, a back end that fails, a linked question and an empty queue. The
 * helpers read the numbered text rendering: Between cuts out the part between two question texts
 * so a pattern counts only that question's controls, and Number or a regex picks the line to tap.
 * Results are checked against the view model, the pending count and the back end's
 * SurveyResponses.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using SOLVORO.Mobile.Core.DataServices;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Pages;
using SOLVORO.Mobile.Core.ViewModels.Base;
using SOLVORO.Mobile.Core.ViewModels.Surveys;
using SOLVORO.Mobile.Data.Entity;
using SOLVORO.Mobile.Tests.Harness;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace SOLVORO.Mobile.Tests.Surveys
{
    /// <summary>
    /// The sample guest ANNA01 answers the event's feedback survey, her first pending one, opened
    /// from the home page's "Rate the event".
    /// </summary>
    public class SurveysTests
    {
        [Fact]
        public void RateTheEventOpensThePendingSurveyWithItsInstructionsAndEachTypeOfQuestion()
        {
            using var app = LaunchSurvey();

            var page = Assert.IsType<SurveysPage>(app.Device.CurrentPage);
            var screen = app.Device.Show();
            Assert.Contains("=== SUMMIT FEEDBACK [SurveysPage] ===", screen);
            Assert.Contains("Questions marked required must be answered.", screen);
            // The types are compared in the order the view model holds the questions, which the
            // rendering checks below follow from top to bottom.
            Assert.Equal(new[] { SurveyQuestionType.MultipleChoice, SurveyQuestionType.SingleChoice, SurveyQuestionType.FreeText, SurveyQuestionType.StarRating, SurveyQuestionType.NetPromoter },
                ((SurveysViewModel)page.BindingContext).Questions.Select(a => a.Type));
            // Ticks for the options, radio buttons for one choice, a box for text, stars and scores.
            Assert.Equal(3, Regex.Matches(Between(screen, "Which sessions", "Would you come again?"), @"\[ \]").Count);
            Assert.Contains("( ) Yes", screen);
            // The free-text box renders on the line under its asterisk-prefixed question as empty
            // brackets marked (empty).
            Assert.Matches(@"\* Any comments\?\n\s+\d+\. \[\]  \(empty\)", screen);
            Assert.Equal(5, Regex.Matches(Between(screen, "Rate the venue", "How likely"), @"\( \) \d").Count);
            // The \d+ in this pattern lets score options of more than one digit count, where the
            // star pattern above uses a single \d.
            Assert.Equal(11, Regex.Matches(Between(screen, "How likely", "(Submit)"), @"\( \) \d+").Count);
            Assert.Empty(app.Device.Crashes);
        }

        [Fact]
        public async Task AnsweredAndSubmittedTheThankYouShowsAndTheBackEndHoldsTheResponse()
        {
            using var app = LaunchSurvey();
            var surveys = ViewModelLocator.Resolve<ISurveyService>();
            // The count is 2 before submitting and 1 after, so one submission removes exactly one
            // survey from the queue.
            Assert.Equal(2, await surveys.GetPendingSurveyCountAsync());

            Answer(app);
            app.Device.Tap("Submit");

            var screen = app.Device.Show();
            Assert.Contains("Thank you for your feedback!", screen);
            Assert.DoesNotContain("(Submit)", screen);
            var response = (JObject)Assert.Single(await BackEndStore(app, "SurveyResponses"));
            Assert.Equal("survey-feedback", (string)response["SurveyExternalReference"]);
            Assert.Equal("a0000000-0000-0000-0000-000000000001", (string)response["GuestExternalReference"]);
            // Answers are keyed by question reference so each can be checked whatever its order;
            // ToDictionary throws if a question appears twice.
            var answers = response["Responses"].ToDictionary(a => (string)a["QuestionExternalReference"]);
            Assert.Equal(new[] { "o-keynote", "o-dinner" }, answers["q-topics"]["Answers"].Select(a => (string)a["ExternalReference"]));
            Assert.Equal(new[] { "o-no" }, answers["q-again"]["Answers"].Select(a => (string)a["ExternalReference"]));
            Assert.Equal("Lovely city", (string)answers["q-comments"]["Response"]);
            // Both the star rating and the score travel in the StarRating field.
            Assert.Equal(4, (double)answers["q-stars"]["StarRating"]);
            Assert.Equal(9, (double)answers["q-nps"]["StarRating"]);
            Assert.Equal(1, await ViewModelLocator.Resolve<ISurveyService>().GetPendingSurveyCountAsync());
            Assert.Empty(app.Device.Crashes);
        }

        [Fact]
        public async Task ARequiredQuestionLeftUnansweredIsRefusedWithAMessage()
        {
            using var app = LaunchSurvey();
            // Only the single-choice question gets an answer, leaving the required multiple-choice
            // question empty.
            app.Device.Tap(Number(app.Device.Show(), "( ) Yes").ToString());

            app.Device.Tap("Submit");

            var screen = app.Device.Show();
            // Alert lines start with a bar in the rendering; this one names the unanswered
            // required question.
            Assert.Contains("| Please answer the required question: Which sessions did you attend?", screen);
            app.Device.Tap("OK");
            // After OK the survey is still open with its Submit button, and nothing has reached
            // the back end.
            Assert.Contains("(Submit)", app.Device.Show());
            Assert.Empty(await BackEndStore(app, "SurveyResponses"));
        }

        [Fact]
        public async Task AResponseTheBackEndCannotTakeIsRefusedWithAMessage()
        {
            using var app = LaunchSurvey();
            Answer(app);
            // The back end is stopped only after answering, so just the submission fails.
            await app.BackEnd.StopAsync();

            app.Device.Tap("Submit");

            var screen = app.Device.Show();
            Assert.Contains("| Your answers could not be sent. Please try again.", screen);
            // The pending count stays at two: a send that failed does not mark the survey as done.
            Assert.Equal(2, await ViewModelLocator.Resolve<ISurveyService>().GetPendingSurveyCountAsync());
        }

        [Fact]
        public void TappingAQuestionWithALinkOpensItInTheBrowser()
        {
            using var app = LaunchSurvey();

            // A finger on the question's text (inside its row).
            app.Device.Step(() =>
            {
                // The label is found by its text in the visual tree, and Single fails if that text
                // appears twice; SendTapped raises its tap recognizer directly.
                var question = VisualTree.Descendants(app.Device.CurrentPage).OfType<Label>().Single(a => a.Text == "Any comments?");
                question.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(question);
            });

            // The harness writes browser launches to its Output, where the question's link must
            // appear.
            Assert.Contains("> open browser: https://summit.example/programme", app.Output.ToString());
        }

        [Fact]
        public async Task WithNoSurveyPendingRateTheEventSaysSoAndStaysHome()
        {
            using var app = AppHarness.Launch();
            app.Device.Type(Number(app.Device.Show(), "[Enter code]"), "ANNA01");
            app.Restart();
            // Both surveys are answered through the service, not the screen, and each submission
            // must return true, which leaves nothing pending before the tap.
            foreach (var reference in new[] { "survey-feedback", "survey-daily" })
                Assert.True(await ViewModelLocator.Resolve<ISurveyService>().SubmitResponse(new FullSurveyResponseDTO { SurveyExternalReference = reference, CompleteDate = DateTime.UtcNow }));

            app.Device.Tap("Rate the event");

            Assert.Contains("| There are no surveys for you to answer.", app.Device.Show());
            app.Device.Tap("OK");
            Assert.IsType<HomePage>(app.Device.CurrentPage);
            Assert.Empty(app.Device.Crashes);
        }

        /// <summary>
        /// Registers ANNA01 on a fresh device, starts the app again on its home page and taps
        /// "Rate the event".
        /// </summary>
        private static AppHarness LaunchSurvey()
        {
            var app = AppHarness.Launch();
            app.Device.Type(Number(app.Device.Show(), "[Enter code]"), "ANNA01");
            app.Restart();
            // The helper stops after the tap and makes no check on which page opened.
            app.Device.Tap("Rate the event");
            return app;
        }

        /// <summary>
        /// Ticks the keynote and the dinner, chooses No, writes a comment, gives four stars and a
        /// score of 9.
        /// </summary>
        private static void Answer(AppHarness app)
        {
            var screen = app.Device.Show();
            // Collects the numbers of the multiple-choice question's empty tick boxes in screen
            // order; taps on indices 0 and 2 pick the first and third, which the submit test
            // expects to be o-keynote and o-dinner.
            var boxes = Regex.Matches(Between(screen, "Which sessions", "Would you come again?"), @"(\d+)\. \[ \]").Select(m => m.Groups[1].Value).ToList();
            app.Device.Tap(boxes[0]);
            app.Device.Tap(boxes[2]);
            // The screen is read again after each tap so the numbers come from the current
            // rendering.
            app.Device.Tap(Number(app.Device.Show(), "( ) No").ToString());
            app.Device.Type(int.Parse(Regex.Match(app.Device.Show(), @"\* Any comments\?\n\s+(\d+)\. \[\]").Groups[1].Value), "Lovely city");
            screen = app.Device.Show();
            // \b keeps the digit from matching the start of a longer number, both here and for the
            // score of 9.
            app.Device.Tap(Regex.Match(Between(screen, "Rate the venue", "How likely"), @"(\d+)\. \( \) 4\b").Groups[1].Value);
            screen = app.Device.Show();
            app.Device.Tap(Regex.Match(Between(screen, "How likely", "(Submit)"), @"(\d+)\. \( \) 9\b").Groups[1].Value);
        }

        private static async Task<JArray> BackEndStore(AppHarness app, string collection)
        {
            using var client = new HttpClient();
            return JArray.Parse(await client.GetStringAsync(app.ApiUrl + "/store/" + collection));
        }

        private static int Number(string screen, string text)
        {
            // Unlike the ShareTests helper, this one allows spaces before the number, because
            // survey controls are indented under their question.
            return int.Parse(Regex.Match(screen, @"^\s*(\d+)\. " + Regex.Escape(text), RegexOptions.Multiline).Groups[1].Value);
        }

        private static string Between(string screen, string start, string end)
        {
            var from = screen.IndexOf(start);
            // The cut runs from the first start to the first end after it; for "A..B" with start
            // "A" at 0 and end "B" at 3 it returns "A..". If either text is missing, IndexOf gives
            // -1 and Substring throws.
            return screen.Substring(from, screen.IndexOf(end, from) - from);
        }
    }
}
