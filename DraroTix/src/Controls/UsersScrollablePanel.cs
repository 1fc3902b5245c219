/*
 * Keeps a vertical list of user rows inside EditablePanel, sizing that panel from a shared entry
 * count. AddUser stacks User and VdiUser rows and wires User rows to the click and delete
 * handlers. A click unchecks the other User rows and publishes a select request. A confirmed
 * delete removes the row, shifts later rows up and hands its checked state to a remaining User. It
 * then publishes a delete request and disposes the row. ClearUsers empties the list and resets the
 * count.
 */
namespace DraroTix.Controls
{
    using DraroTix.MessageBoxes;
    using DraroTix.Model;
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Drawing;
    using System.Windows.Forms;

    public class UsersScrollablePanel : ScrollablePanel
    {
        public UsersScrollablePanel()
        {
            this.RegisterAsserts();
            // The size is in pixels, so it stays 10 pixels regardless of display DPI.
            this.Font = new Font( "Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Pixel );
        }

        public void AddUser(Control value)
        {
            // Only User and VdiUser rows are accepted; anything else is logged and dropped.
            if ( value == null
            ||  !(value is User) && !(value is VdiUser) )
            {
                Log.WriteLineEx( PrinoRixMainForm.TraceControls, TraceLevel.Info, $"{Name}: AddUser called with unexpected value" );
                return;
            }

            // Rows stack by index: the third row (mNumUsers 2) of height 40 goes at Y 80, then the
            // panel grows to 120 high and takes this row's width.
            value.Location = new Point( 0, value.Size.Height * mNumUsers );
            ++mNumUsers;
            EditablePanel.Size = new Size( value.Size.Width, value.Size.Height * mNumUsers );
            EditablePanel.Controls.Add( value );
            // Only User rows get Click and DeleteUser handlers; VdiUser rows are placed but not
            // wired.
            if ( value is User user )
            {
                if ( user.Checked )
                {
                    Log.WriteLineEx( PrinoRixMainForm.TraceControls, TraceLevel.Info, $"{Name}: Adding active user: '{user.Credentials.Account}' '{user.Credentials.Username}'" );
                }

                user.Click += this.UsersScrollablePanel_Click;
                user.DeleteUser += UsersScrollablePanel_DeleteUser;
            }
        }

        public new void Add<T>( Control value ) where T : Control
        {
            // Shares the row counter with AddUser; the value's Location is not set here, and the
            // height is its own height plus 35 per entry, e.g. 20 + 35*3 = 125 after the third
            // entry.
            ++mNumUsers;
            EditablePanel.Size = new Size( Math.Max( value.Width + 20, EditablePanel.Width ), value.Size.Height + 35 * mNumUsers );
            EditablePanel.Controls.Add( value );
        }

        public void AddPair<T1,T2>( Control label1, Control label2) where T1 : Control where T2 : Control
        {
            // The two controls count as one entry; the width fits both side by side plus 20 and
            // never shrinks.
            ++mNumUsers;
            EditablePanel.Size = new Size( Math.Max( label1.Width + label2.Width + 20, EditablePanel.Width ), label1.Size.Height + 35 * mNumUsers );
            EditablePanel.Controls.Add( label1 );
            EditablePanel.Controls.Add( label2 );
        }

        void UsersScrollablePanel_DeleteUser( object sender, EventArgs e )
        {
            if ( !(sender is User userToDelete) )
            {
                Log.WriteLineEx( PrinoRixMainForm.TraceControls, TraceLevel.Error, $"{Name}: Unexpected - not a user control!" );
                return;
            }
            Log.WriteLineEx( PrinoRixMainForm.TraceControls, TraceLevel.Info, $"{Name}: Delete User clicked: '{userToDelete.Credentials.Account}' '{userToDelete.Credentials.Username}'" );
            // The row is hidden while the confirmation dialog is shown and made visible again
            // whatever the answer.
            userToDelete.Visible = false;
            CancelRetryForm confirmDelete = new CancelRetryForm
            {
                Location = new Point( PrinoRixMainForm.Instance.Location.X + 40, PrinoRixMainForm.Instance.Location.Y + 128 )
            };
            PrinoRixMainForm.Instance.ShowShadowDialogBox(confirmDelete);
            userToDelete.Visible = true;
            if ( confirmDelete.DialogResult != DialogResult.OK )
            {
                Log.WriteLineEx( PrinoRixMainForm.TraceControls, TraceLevel.Info, $"{Name}: Delete User canceled" );
                return;
            }

            Log.WriteLineEx( PrinoRixMainForm.TraceControls, TraceLevel.Info, $"{Name}: Delete User confirmed" );
            userToDelete.Click -= UsersScrollablePanel_Click;
            userToDelete.DeleteUser -= UsersScrollablePanel_DeleteUser;
            // Position and checked state are read before removal because the loop below needs
            // them.
            int userY = userToDelete.Location.Y;
            bool userChecked = userToDelete.Checked;
            EditablePanel.Controls.Remove( userToDelete );
            --mNumUsers;
            // This loop moves every child, but only User rows can take the checked state.
            foreach ( object obj in EditablePanel.Controls )
            {
                Control row = (Control)obj;
                // A checked deleted row passes its check to the first User left in collection
                // order, which need not be the row that was next on screen.
                if ( userChecked && row is User user )
                {
                    user.Checked = true;
                    userChecked = false;
                }
                if ( row.Location.Y > userY )
                {
                    // Rows below the gap move up by the deleted row's height.
                    row.Location = new Point( 0, row.Location.Y - userToDelete.Height );
                }
            }
            // Published while the row is still undisposed.
            EventManager.Instance.publish( GuiEvents.Request_DeleteUser, userToDelete.Credentials );
            // Panel height is recomputed as the remaining count times the deleted row's height.
            EditablePanel.Size = new Size( userToDelete.Size.Width, userToDelete.Size.Height * mNumUsers );
            userToDelete.Dispose();
        }

        void UsersScrollablePanel_Click( object sender, EventArgs e )
        {
            if ( sender is User user )
            {
                Log.WriteLineEx( PrinoRixMainForm.TraceControls, TraceLevel.Info, $"{Name}: User clicked: '{user.Credentials.Account}' '{user.Credentials.Username}'" );
                foreach ( object obj in EditablePanel.Controls )
                {
                    Control userControl = (Control)obj;
                    // Every other User is unchecked; the clicked row's own Checked is not set
                    // here.
                    if ( user != userControl && userControl is User otherUser )
                    {
                        otherUser.Checked = false;
                    }
                }
                EventManager.Instance.publish( GuiEvents.Request_SelectUser, user.Credentials );
            }
        }

        /// <summary>
        /// Live collection, which also holds any controls added via Add or AddPair.
        /// </summary>
        public Control.ControlCollection Users => EditablePanel.Controls;

        public void ClearUsers()
        {
            mNumUsers = 0;
            // A snapshot is iterated because disposing a control removes it from its parent's
            // collection, which would skip entries in the live one.
            foreach ( object obj in EditablePanel.Controls.Cast<object>().ToArray() )
            {
                // User rows lose their handlers before disposal and VdiUser rows are disposed;
                // other controls are only removed by Clear below.
                if ( !(obj is User user) )
                {
                    if ( obj is VdiUser vdiUser )
                    {
                        vdiUser.Dispose();
                    }
                }
                else
                {
                    user.Click -= UsersScrollablePanel_Click;
                    user.DeleteUser -= UsersScrollablePanel_DeleteUser;
                    user.Dispose();
                }
            }
            EditablePanel.Controls.Clear();
            EditablePanel.Size = new Size(10, 10);
        }

        /// <summary>
        /// Entries added through AddUser, Add and AddPair, minus confirmed deletes; drives row Y
        /// positions and panel height.
        /// </summary>
        int mNumUsers;
    }
}
