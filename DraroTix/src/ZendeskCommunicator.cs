/*
 * Sends a support request with one attached file to a Zendesk instance whose URL and API token
 * come from command-line arguments. The constructor captures the requester's name and email from
 * the account manager, along with the version, body text and attachment path. Submit uploads the
 * file, builds the request around the upload token and creates it, raising ChangeProgress after
 * each of those three stages. It reports failure by returning false with ErrorMessage set and a
 * log line written, rather than by throwing.
 */
using System;
using System.Linq;
using System.IO;
using ZendeskApi_v2;
using ZendeskApi_v2.Models.Shared;
using ZendeskApi_v2.Models.Tickets;
using Comment = ZendeskApi_v2.Models.Tickets.Comment;
using ZendeskApi_v2.Models.Requests;
using DraroTix.Model;
using System.Net.Http.Headers;
using System.Net.Http;
using Newtonsoft.Json;

namespace DraroTix
{
    public class ZendeskCommunicator
    {
        public string SupportUser { get; private set; }
        public string SupportEmail { get; private set; }
        public string Version { get; private set; }
        public string EmailBody { get; private set; }
        public string AttachmentFile { get; private set; }
        /// <summary>
        /// Set by Submit when it returns false; a successful Submit leaves any earlier value in
        /// place.
        /// </summary>
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Raised three times in a successful Submit (after the upload, after the request is built
        /// and after it is created), so listeners can count events to track progress.
        /// </summary>
        public event EventHandler ChangeProgress;

        protected virtual void OnChangedProgress(EventArgs e)
        {
            ChangeProgress?.Invoke(this, e);
        }

        public ZendeskCommunicator(string version, string body, string filename)
        {
            SupportUser = AccountsManager.Instance.SupportUser;
            SupportEmail = AccountsManager.Instance.SupportEmail;
            Version = version;
            EmailBody = body;
            AttachmentFile = filename;
        }

        public bool Submit()
        {
            try
            {
                ZendeskApi zendeskApi = null;

                // Arguments take the form /SandboxURL_ followed by the value; the first match is
                // used and its prefix is stripped below.
                string url   = Environment.GetCommandLineArgs().Where(s => s.StartsWith("/SandboxURL_")).FirstOrDefault();
                string token = Environment.GetCommandLineArgs().Where(s => s.StartsWith("/SandboxToken_")).FirstOrDefault();

                if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(token))
                {
                    ErrorMessage = "No Zendesk URL or token provided";
                    Log.WriteLine(this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + ErrorMessage);
                    return false;
                }

                // For example, /SandboxToken_abc123 yields abc123; IndexOf finds the prefix's own
                // underscore first, so any underscores inside the value are kept.
                url = url.Substring(url.IndexOf('_') + 1);
                token = token.Substring(token.IndexOf('_') + 1);

                // A user name ending in /token selects Zendesk API-token authentication instead of
                // a password.
                zendeskApi = new ZendeskApi(url, "debug_users@vendor.example" + "/token", token);

                // Reads the whole file into memory; a missing or unreadable file throws, and the
                // catch below handles it.
                byte[] fileData = File.ReadAllBytes(AttachmentFile);
                var fileName = Path.GetFileName(AttachmentFile);
                var contentType = "application/binary";

                var attachment =

                    zendeskApi.Attachments.UploadAttachment(new ZenFile
                    {
                        ContentType = contentType,
                        FileData = fileData,
                        FileName = fileName
                    });
                OnChangedProgress(EventArgs.Empty);

                // The comment carries the upload token returned above, which ties the already
                // uploaded file to this request.
                var ticket = new Request()
                {
                    Subject = "PrinoRix | Windows " + Version,
                    Requester = new Requester { Name = SupportUser, Email = SupportEmail },

                    Comment = new Comment { Body = EmailBody, Uploads = new String[] { attachment.Token } },
                    Priority = "normal",
                    CustomFields = new CustomField[]
                    {
                    new CustomField() { Id = 360143777438, Value = "Cytelio" },

                    new CustomField() { Id = 360022646557, Value = "connection_to_resources_" },

                    new CustomField() { Id = 360022491118, Value = "cytelio_vpn_client" },

                    new CustomField() { Id = 360022647997, Value = "platform_windows" },

                    new CustomField() { Id = 360022691457, Value = SupportUser },

                    new CustomField() { Id = 360022456078, Value = "no" },

                    new CustomField() { Id = 360022648157, Value = "problem" }
                    }
                };
                OnChangedProgress(EventArgs.Empty);

                zendeskApi.Requests.CreateRequest(ticket);
                OnChangedProgress(EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // Any exception from reading, uploading or creating ends Submit here with false,
                // so callers check the return value instead of catching.
                ErrorMessage = ex.Message;
                Log.WriteLine(this.GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + ex.Message);
                return false;
            }
            return true;
        }

    }
}
