/*
 * Builds a CSV of all exported patients and their assessments and sends it through a share chooser
 * as soon as the screen is created. The base class calls OnInflateView from OnCreate. The override
 * asks the view model for the data, CreateCSV turns it into text with one header row and the data
 * rows, and AppendLine quotes and joins each row. The file is written and exposed through
 * FileProvider, and the activity finishes without showing a layout.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Android.Content;
using Android.OS;
using Android.Support.V4.Content;
using SyneLix.IBDDiskApp.Contracts.LocalDatabase.Entity;
using SyneLix.IBDDiskApp.Core.Classes;
using SyneLix.IBDDiskApp.Core.Models;
using SyneLix.IBDDiskApp.Core.ViewModels.Settings;
using SyneLix.IBDDiskApp.Droid.Activities.Base;

namespace SyneLix.IBDDiskApp.Droid.Activities
{
    /// <summary>
    /// Exports the patients and their assessments (one line each) as a CSV file and hands it to a mail/share app.
    /// </summary>
    [Android.Runtime.Preserve(AllMembers = true)]
    [Android.App.Activity(Label = "@string/app_name", Theme = "@style/AppTheme.Base", ScreenOrientation = Android.Content.PM.ScreenOrientation.SensorPortrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustResize | Android.Views.SoftInput.StateHidden)]
    public class ExportCSVActivity : BaseMvxAppCompatActivity<ExportCSVViewModel>
    {
        protected override void OnInflateView(Bundle bundle, string title)
        {
            // The file name is fixed, so each export overwrites the previous one in the Export
            // folder.
            string outputFile = System.IO.Path.Combine(FileUtils.CurrentFolder("Export", ApplicationContext), "IBDDiskPatients.csv");
            System.IO.File.WriteAllText(outputFile, CreateCSV(ViewModel.ExportPatientInfo()));

            Intent email = new Intent(Intent.ActionSend);
            // Other apps can read the file only through this content URI, together with the read
            // grant below.
            var attachment = FileProvider.GetUriForFile(this, "com.synelix.ibddiskapp.provider", new Java.IO.File(outputFile));
            email.PutExtra(Intent.ExtraSubject, Resources.GetString(Resource.String.ExportCSVSubjectLine));
            email.PutExtra(Intent.ExtraText, Resources.GetString(Resource.String.ExportVSVMessagreBody));
            email.PutExtra(Intent.ExtraStream, attachment);
            email.AddFlags(ActivityFlags.GrantReadUriPermission);
            email.SetType("text/csv");

            StartActivity(Intent.CreateChooser(email, "Send Mail..."));
            Finish();
        }

        /// <summary>
        /// A header line, then one line per assessment (a patient without assessment gets one line of its own).
        /// </summary>
        string CreateCSV(List<ExportCSVDataModel> patients)
        {
            // GB, AU and NZ get a day-first pattern and every other country code gets a
            // month-first one; for example, FR falls through to MM/dd/yyyy.
            string dateFormat = AppSettings.CountryCode.Equals("GB") || AppSettings.CountryCode.Equals("AU") || AppSettings.CountryCode.Equals("NZ") ? "dd/MM/yyyy" : "MM/dd/yyyy";

            StringBuilder csv = new StringBuilder();
            // The header has sixteen columns, in the same order as the assessment rows below.
            AppendLine(csv,
                Resources.GetString(Resource.String.PatientIDCSV),
                Resources.GetString(Resource.String.registrationFirstName),
                Resources.GetString(Resource.String.registrationLastName),
                Resources.GetString(Resource.String.registrationsStage1DOB),
                Resources.GetString(Resource.String.lbl_date_of_assessment),
                Resources.GetString(Resource.String.lbl_score),
                Resources.GetString(Resource.String.sec_abdominal),
                Resources.GetString(Resource.String.sec_regulation),
                Resources.GetString(Resource.String.sec_interpersonal),
                Resources.GetString(Resource.String.sec_earning),
                Resources.GetString(Resource.String.sec_sleep),
                Resources.GetString(Resource.String.sec_energy),
                Resources.GetString(Resource.String.sec_emotion),
                Resources.GetString(Resource.String.sec_body),
                Resources.GetString(Resource.String.sec_sexual),
                Resources.GetString(Resource.String.sec_joint));

            foreach (ExportCSVDataModel patient in patients)
            {
                // DOB must be text in dd/MM/yyyy form; any other form makes ParseExact throw
                // FormatException, which ends the export.
                string dob = HelperMethods.DisplayFormmatedDate(dateFormat, DateTime.ParseExact(patient.DOB, "dd/MM/yyyy", CultureInfo.InvariantCulture));
                // A patient without assessments still gets a row holding only the first four
                // columns; the loop below then adds nothing, so the patient is not written twice.
                if (patient.Assessments.Count == 0)
                {
                    AppendLine(csv, patient.PatientId, patient.FirstName, patient.LastName, dob);
                }
                foreach (IAssessment assessment in patient.Assessments)
                {
                    // Each assessment repeats the patient's four columns, so a patient with three
                    // assessments yields three rows. The assessment date is converted to the
                    // device's local time before formatting.
                    AppendLine(csv, patient.PatientId, patient.FirstName, patient.LastName, dob,
                        HelperMethods.DisplayFormmatedDate(dateFormat + " hh:mm a", assessment.Assessment_Date.LocalDateTime),
                        assessment.Assessment_Score,
                        assessment.Abdominal_pain.ToString(),
                        assessment.Regulating_Def.ToString(),
                        assessment.Inter_Interation.ToString(),
                        assessment.Edu_work.ToString(),
                        assessment.Sleep.ToString(),
                        assessment.Energy.ToString(),
                        assessment.Emotions.ToString(),
                        assessment.BodyImage.ToString(),
                        assessment.Sexual_Func.ToString(),
                        assessment.JointPain.ToString());
                }
            }
            return csv.ToString();
        }

        /// <summary>
        /// Appends one CSV line; a value with a comma, quote or line break is quoted.
        /// </summary>
        static void AppendLine(StringBuilder csv, params string[] values)
        {
            // Fields are joined with commas; for example, the values P1, x,y and a"b give
            // P1,"x,y","a""b" followed by CRLF.
            for (int i = 0; i < values.Length; i++)
            {
                // A null value becomes an empty field instead of failing.
                string value = values[i] ?? "";
                if (value.Contains(",") || value.Contains("\"") || value.Contains("\n"))
                {
                    // Embedded quotes are doubled inside the surrounding quotes, as CSV requires.
                    value = "\"" + value.Replace("\"", "\"\"") + "\"";
                }
                csv.Append(i == 0 ? value : "," + value);
            }
            // Every row ends with CRLF, the last one included.
            csv.Append("\r\n");
        }

        protected override void AttachBaseContext(Context @base)
        {
            // The header labels and the mail texts are read through the context that
            // LocaleHelper.wrap returns.
            base.AttachBaseContext(LocaleHelper.wrap(@base));
        }
    }
}
