/*
 * Runs the feedback screen: the user rates one to five stars, picks a topic and may type up to the
 * text box's length limit, then Send passes rating, topic, text, a reference id and the _proActive
 * flag to the service connection. ResetView brings back the empty form, and setThankyouMessage
 * switches between the form and the thank-you view with its back button. A low rating can also
 * start a one-shot ten-minute timer that later uploads logs tagged with the same reference id.
 * Feedback notification events and the parent-change override set _proActive, which is read only
 * when sending.
 */
using DraroTix.Model;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Timers;
using System.Windows.Forms;
using static DraroTix.PrinoRixMainForm;
using static DraroTix.Model.FeedbackNotificationManager;

namespace DraroTix.Screens
{
    public partial class UserFeedbackScreen : Screen
    {
        /// <summary>
        /// One-shot upload delay. Its Enabled state also stops a second log upload from being
        /// scheduled while one is pending.
        /// </summary>
        System.Timers.Timer _feedbackLogUploadTimer = new System.Timers.Timer(10 * 60 * 1000); // 10 minutes
        /// <summary>
        /// Kept so the previous lambda can be detached before a new one is attached; otherwise each
        /// low-rated send would add another handler to Elapsed.
        /// </summary>
        private System.Timers.ElapsedEventHandler _feedbackTimerHandler;
        private PictureBox[] _stars;
        /// <summary>
        /// 0 means no rating, and Send stays disabled; otherwise 1 to 5.
        /// </summary>
        private int _rating = 0;
        /// <summary>
        /// True once the placeholder entry has been removed from the topic list.
        /// </summary>
        private bool _topicWasSelected = false;
        private bool _proActive = true;

        private static Color _textActiveColor = Color.Black;
        private static Color _textInactiveColor = Color.Gray;
        private static string _topicSelectText = Properties.Resources.user_feedback_topic_select_topic;
        private static string[] _topics = { Properties.Resources.user_feedback_topic_title1,
                                            Properties.Resources.user_feedback_topic_title2,
                                            Properties.Resources.user_feedback_topic_title3,
                                            Properties.Resources.user_feedback_topic_title4,
                                            Properties.Resources.user_feedback_topic_title5,
                                            Properties.Resources.user_feedback_topic_title6 };


        /// <summary>
        /// The star bitmaps are scaled to star1's designer size, so every star is drawn at the same
        /// size.
        /// </summary>
        public UserFeedbackScreen()
        {
            InitScreen();
            EventManager.Instance.Subscribe(GuiEvents.FeedbackNotificationEvent, OnFeedbackNotification);
            _imageStarSelected = new Bitmap(Properties.Resources.selected_star, star1.Size);
            _imageStarUnselected = new Bitmap(Properties.Resources.unselected_star, star1.Size);
        }

        /// <summary>
        /// A ShowFeedback event clears _proActive. Any other UserFeedbackEventType, including the
        /// FeedbackSent event this screen publishes, sets it again. Payloads of other types are
        /// ignored.
        /// </summary>
        private void OnFeedbackNotification(object obj)
        {
            if (obj is UserFeedbackEventType) {
                UserFeedbackEventType feedbackEventType = (UserFeedbackEventType)obj;
                if (feedbackEventType == UserFeedbackEventType.ShowFeedback)
                {
                    _proActive = false;
                }
                else
                {
                    _proActive = true;
                }
            }
        }

        private void InitScreen()
        {
            InitializeComponent();
            // The array order is the rating order: ColorStars lights _stars[0.._rating-1].
            _stars = new PictureBox[] { star1, star2, star3, star4, star5 };
            ResetView();
        }

        private void ResetTopics()
        {
            comboBoxFeedbackTopic.Items.Clear();
            // Puts the placeholder at index 0, ahead of the six topics. Setting SelectedIndex to 0
            // fires SelectedIndexChanged, which returns early because the index is below 1.
            comboBoxFeedbackTopic.Items.AddRange(new object[] { _topicSelectText }.Concat(_topics).ToArray());
            comboBoxFeedbackTopic.SelectedIndex = 0;
            _topicWasSelected = false;
        }

        private void ResetTextbox()
        {
            // The default resource text is the placeholder. checkValidText treats it as no text,
            // so it is never sent.
            textBoxUserfeedback.Text = Properties.Resources.user_feedback_textbox_default;
            textBoxUserfeedback.ForeColor = _textInactiveColor;
            int leftMargin = 6;
            int topMargin = 4;
            // Builds the formatting rectangle from the 6 and 4 pixel margins and the current
            // client size. EM_SETRECT then makes the text box lay out its text inside that
            // rectangle.
            NativeMethods.RECT formattingRect = new NativeMethods.RECT(leftMargin, topMargin, textBoxUserfeedback.ClientSize.Width - leftMargin * 2, textBoxUserfeedback.ClientSize.Height - topMargin * 2);
            NativeMethods.SendMessageRefRect(textBoxUserfeedback.Handle, NativeMethods.EM_SETRECT, 0, ref formattingRect);
        }

        private void ResetView()
        {
            labelTitle.Font = new Font("Segoe UI", 24, FontStyle.Bold, GraphicsUnit.Pixel);
            labelTitle.Text = Properties.Resources.user_feedback_screen_title;
            buttonSendFeedback.LabelText = Properties.Resources.user_feedback_button_send;
            buttonSendFeedback.Enabled = false;
            buttonBackhome.Enabled = false;
            buttonBackhome.Visible = false;
            labelThankyou.Visible = false;
            
            ResetTopics();
            ResetTextbox();

            // With MaxLength 280 this shows "(0/280)".
            labelLeftChars.Text = string.Format("(0/{0})", textBoxUserfeedback.MaxLength);
            _rating = 0;
            ColorStars(_rating);
            setSendButtonEnabled();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Showing the screen always starts from the form view with all inputs cleared. Hiding
            // it sets _proActive back to true.
            if (IsVisible)
            {
                Log.WriteLineEx(TraceControls, TraceLevel.Verbose, $"{Name}.{MethodBase.GetCurrentMethod().Name}");
                setThankyouMessage(false);
                ResetView();
            } else {
                _proActive = true;
            }
        }

        private void buttonSendFeedback_Click(object sender, EventArgs e)
        {
            if (checkValidInput()) {
                string feedbackReferenceId = string.Empty;
                // A reference id is made only when the rating is at or below the manager's
                // threshold and no upload is already pending. Otherwise an empty id is sent.
                // Example: threshold 2 and a rating of 2 schedules an upload; a rating of 3 does
                // not.
                if (_rating <= FeedbackNotificationManager.Instance.GetLogsUploadFeedbackRating() && !_feedbackLogUploadTimer.Enabled) {
                    feedbackReferenceId = Utils.GenerateReferenceId(100000000L);
                    if (_feedbackTimerHandler != null) {
                        _feedbackLogUploadTimer.Elapsed -= _feedbackTimerHandler;
                    }
                    _feedbackTimerHandler = (Sender, E) => OnFeedbackTimerElapsed(Sender, E, feedbackReferenceId);
                    _feedbackLogUploadTimer.Elapsed += _feedbackTimerHandler;
                    _feedbackLogUploadTimer.AutoReset = false;
                    _feedbackLogUploadTimer.Enabled = true;
                }

                // The topic is the combo box's text, so if the user never chose a topic the
                // placeholder text is sent. The free text is "" when it is empty or still the
                // placeholder.
                ConnectionManager.Instance.ServiceCommunication?.SendUserFeedbackData((uint)_rating, comboBoxFeedbackTopic.Text, getUserFreeText(), feedbackReferenceId, _proActive);
                setThankyouMessage(true);
                EventManager.Instance.publish(GuiEvents.FeedbackNotificationEvent, FeedbackNotificationManager.UserFeedbackEventType.FeedbackSent);
            }
        }

        private void OnFeedbackTimerElapsed(object sender, ElapsedEventArgs e, string referenceId)
        {
            // Elapsed is raised off the UI thread. The upload runs on its own thread so it does
            // not hold up the timer callback.
            System.Threading.Thread thread = new System.Threading.Thread(() => { ConnectionManager.Instance.CollectAndUploadLogsThread(UploadLogsSource.FeedbackManagerSource, false, referenceId); });
            thread.Start();
        }

        private void buttonBackhome_Click(object sender, EventArgs e)
        {
            setThankyouMessage(false);
            ResetView();
            EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
        }

        private void setThankyouMessage(bool set)
        {
            foreach (var star in _stars) {
                star.Visible = !set;
            }

            buttonSendFeedback.Visible = !set;
            labelTitle.Visible = !set;
            labelRateYourExperience.Visible = !set;
            labelLeftChars.Visible = !set;
            comboBoxFeedbackTopic.Visible = !set;
            labelTellUsMore.Visible = !set;
            textBoxUserfeedback.Visible = !set;
            // The back button is enabled only in the thank-you view; ResetView disables it again.
            buttonBackhome.Visible = set;
            buttonBackhome.Enabled = set;
            labelThankyou.Visible = set;
        }

        #region Feedback Topic events
        
        /// <summary>
        /// Picking topic k at index k+1 removes the placeholder. Selecting index k then keeps the
        /// same topic highlighted: choosing index 3 leaves that topic at index 2.
        /// </summary>
        private void ComboBoxFeedbackTopic_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_topicWasSelected) return;
            if (comboBoxFeedbackTopic.SelectedIndex < 1) return;
            int index = comboBoxFeedbackTopic.SelectedIndex - 1;
            // Set first: the index set below runs this handler again, which must then return.
            _topicWasSelected = true;
            comboBoxFeedbackTopic.Items.RemoveAt(0);
            comboBoxFeedbackTopic.SelectedIndex = index;
        }

        private void ComboBoxFeedbackTopic_MouseEntered(object sender, EventArgs e)
        {
        }

        private void ComboBoxFeedbackTopic_MouseLeave(object sender, EventArgs e)
        {
        }

        #endregion

        private bool checkValidText()
        {
            string textboxText = textBoxUserfeedback.Text;
            string initialText = Properties.Resources.user_feedback_textbox_default;

            // Text that exactly matches the placeholder counts as empty, even if the user typed
            // it.
            if (((string.IsNullOrEmpty(textboxText) || string.Equals(textboxText, initialText)))) {
                return false;
            }
            return true;
        }

        private string getUserFreeText()
        {
            if (!checkValidText()) {
                return "";
            }
            return textBoxUserfeedback.Text;
        }

        private bool checkValidInput()
        {
            return _rating > 0;
        }

        private void setSendButtonEnabled()
        {
            buttonSendFeedback.Enabled = checkValidInput();
        }

        private void TextBoxUserfeedback_TextChanged(object sender, EventArgs e)
        {
            // Counts only real text: the placeholder shows (0/280), and "Hello" shows (5/280).
            labelLeftChars.Text = string.Format("({0}/{1})", getUserFreeText().Length, textBoxUserfeedback.MaxLength);
        }

        private int RatingFromStar(object obj)
        {
            // Accepts an int Tag or a numeric string Tag. The designer sets strings "1" to "5".
            // Anything else gives 0, which unlights every star.
            if (obj is PictureBox ptrbStar) {
                object tag = ptrbStar.Tag;
                if (tag is int) {
                    return (int)tag;
                } else if (tag is string) {
                    if (int.TryParse(tag as string, out int rating)) {
                        return rating;
                    };
                }
            }
            return 0;
        }

        #region Rating Stars events
        private void star_MouseEnter(object sender, EventArgs e)
        {
            // Previews the hovered rating; MouseLeave repaints from the committed _rating.
            ColorStars(RatingFromStar(sender));
        }
        private void star_MouseLeave(object sender, EventArgs e)
        {
            ColorStars(_rating);
        }

        private void star_Click(object sender, EventArgs e) // set rate by star clicked
        {
            int rating = RatingFromStar(sender);
            // Clicking the star that matches the current rating clears it to 0 and disables Send.
            // Example: rating 3, click star 3, rating becomes 0.
            _rating = _rating == rating ? 0 : rating;
            // Paints the clicked count even when the rating was just cleared, because the pointer
            // is still over the star. The next MouseLeave redraws from _rating.
            ColorStars(rating);
            setSendButtonEnabled();
        }

        private Bitmap _imageStarSelected;
        private Bitmap _imageStarUnselected;

        private void ColorStar(PictureBox star, bool selected)
        {
            star.Image = selected ? _imageStarSelected : _imageStarUnselected;
        }

        /// <summary>
        /// Example: byRating 3 lights stars 1 to 3 and unlights 4 and 5; byRating 0 unlights all
        /// five.
        /// </summary>
        private void ColorStars(int byRating)
        {
            for (int i = 0; i < byRating; i++)
            {
                ColorStar(_stars[i], true);
            }
            for (int i = byRating; i < _stars.Length; i++)
            {
                ColorStar(_stars[i], false);
            }
        }
        #endregion

        private void textBoxUserfeedback_Enter(object sender, EventArgs e)
        {
            // Clears the box only while it is empty or shows the placeholder, so text the user
            // typed survives focus changes.
            if (!checkValidText())
            {
                textBoxUserfeedback.ForeColor = _textActiveColor;
                textBoxUserfeedback.Text = "";
            }
        }

        private void TextBoxUserfeedback_Leave(object sender, EventArgs e)
        {
            // Restores the placeholder and its gray color only when the user left the box empty.
            if (!string.IsNullOrEmpty(textBoxUserfeedback.Text)) return;
            ResetTextbox();
        }
    }
}
