/*
 * Declares each CMS operation as a one-line method whose name, parameter names and argument order
 * define the SOAP request, leaving all transport to the SoapClient base. Synchronous methods call
 * Call and return the parsed result. XxxAsync methods call Begin, which finds the XxxCompleted
 * event by name and raises it with one of the event-args classes at the bottom of the file. Each
 * such class sets, through its generic argument, the type the answer is parsed into; events typed
 * AsyncCompletedEventHandler get no result, only errors.
 */
using System;
using System.ComponentModel;
using MobileCMS_DTO;

namespace Velrivel.CMSApi.MobileCMSWebservice
{
    // Client of the CMS web service (ASMX, SOAP 1.1): content, forms, push registration, accounts,
    // third-party (gym) logins and lesson bookings. Each XxxAsync raises XxxCompleted.
    public class MobileCMSWebservice : SoapClient
    {
        /// <summary>
        /// An empty contract makes each SOAPAction just the service namespace followed by the
        /// operation name; Url can be changed after construction because Invoke reads it on every
        /// call.
        /// </summary>
        public MobileCMSWebservice() : base(ServiceAddress("MobileCMSWebservice.asmx"), "") { }

        /// <summary>
        /// Runs on the calling thread and blocks until the answer arrives or the shared 30-second
        /// timeout ends; the base64 text of DownloadAndroidSettingsResult becomes the byte array,
        /// and errors are thrown directly.
        /// </summary>
        public byte[] DownloadAndroidSettings(int appId) => Call<byte[]>([appId]);

        /// <summary>
        /// Must stay a field-like event with exactly this name: Begin looks up its
        /// compiler-generated backing field by name, and without it Begin throws on the calling
        /// thread before any request is sent.
        /// </summary>
        public event EventHandler<GetFormCompletedEventArgs> GetFormCompleted;
        /// <summary>
        /// The values in the array must follow the parameter list, because Invoke names the i-th
        /// value after the i-th parameter; a null sectionId is left out of the request.
        /// </summary>
        public void GetFormAsync(string sectionId, int appId, int branchId) => Begin([sectionId, appId, branchId]);

        public event EventHandler<GetFormByIdCompletedEventArgs> GetFormByIdCompleted;
        /// <summary>
        /// An int argument goes out as invariant-culture digits, so 1234 is sent as 1234 whatever
        /// the device locale.
        /// </summary>
        public void GetFormByIdAsync(int formId) => Begin([formId]);

        public event EventHandler<SendFormCompletedEventArgs> SendFormCompleted;
        /// <summary>
        /// The form string is set as element text, so any markup in it is escaped rather than
        /// nested.
        /// </summary>
        public void SendFormAsync(string sectionId, int appId, int branchId, string form) => Begin([sectionId, appId, branchId, form]);

        public event EventHandler<GetAppSectionsCompletedEventArgs> GetAppSectionsCompleted;
        /// <summary>
        /// The result is the text of GetAppSectionsResult, with any inner markup flattened to its
        /// text content.
        /// </summary>
        public void GetAppSectionsAsync(int appId) => Begin([appId]);

        public event EventHandler<GetContentItemsCompletedEventArgs> GetContentItemsCompleted;
        /// <summary>
        /// A null branch drops the branch element entirely instead of sending it empty.
        /// </summary>
        public void GetContentItemsAsync(string sectionId, string branch) => Begin([sectionId, branch]);

        public event EventHandler<GetContentItemsSearchEventsWithBranchCompletedEventArgs> GetContentItemsSearchEventsWithBranchCompleted;
        public void GetContentItemsSearchEventsWithBranchAsync(string sectionId, int appId, string month, string category, string branch) =>
            Begin([sectionId, appId, month, category, branch]);

        public event EventHandler<GetContentItemsSearchJobsCompletedEventArgs> GetContentItemsSearchJobsCompleted;
        public void GetContentItemsSearchJobsAsync(string sectionId, int appId, string category, string function, string region, string branch) =>
            Begin([sectionId, appId, category, function, region, branch]);

        public event EventHandler<GetContentItemsWithContentTypeCompletedEventArgs> GetContentItemsWithContentTypeCompleted;
        /// <summary>
        /// Here appId comes before sectionId, unlike GetContentItems; the array follows this
        /// signature, not a shared order.
        /// </summary>
        public void GetContentItemsWithContentTypeAsync(int appId, string sectionId, int contentType) => Begin([appId, sectionId, contentType]);

        public event EventHandler<GetContentItemsWithContentTypeAndBranchCompletedEventArgs> GetContentItemsWithContentTypeAndBranchCompleted;
        public void GetContentItemsWithContentTypeAndBranchAsync(int appId, string sectionId, int contentType, string branch) =>
            Begin([appId, sectionId, contentType, branch]);

        public event EventHandler<AddContentItemCompletedEventArgs> AddContentItemCompleted;
        /// <summary>
        /// The Content object becomes an element named item, with one child per readable, writable
        /// public property that is not null.
        /// </summary>
        public void AddContentItemAsync(string hash, int appId, string name, Content item) => Begin([hash, appId, name, item]);

        public event EventHandler<GetContribContentItemsCompletedEventArgs> GetContribContentItemsCompleted;
        /// <summary>
        /// The ContentType value is sent as its name; a combination of flags is sent as the names
        /// separated by spaces.
        /// </summary>
        public void GetContribContentItemsAsync(ContentType contentType, int appId) => Begin([contentType, appId]);

        /// <summary>
        /// Synchronous counterpart of GetContribContentItemAsync; the answer's child elements fill
        /// a ContribContent by matching property names, and unknown elements are ignored.
        /// </summary>
        public ContribContent GetContribContentItem(int contribId) => Call<ContribContent>([contribId]);

        public event EventHandler<GetContribContentItemCompletedEventArgs> GetContribContentItemCompleted;
        public void GetContribContentItemAsync(int contribId) => Begin([contribId]);

        public event EventHandler<AddJobApplyCompletedEventArgs> AddJobApplyCompleted;
        /// <summary>
        /// Nested objects such as the apply object are written recursively, property by property,
        /// down to scalar values.
        /// </summary>
        public void AddJobApplyAsync(string hash, JobApplyObject apply) => Begin([hash, apply]);

        public event EventHandler<AddProspectCompletedEventArgs> AddProspectCompleted;
        public void AddProspectAsync(string hash, ProspectObject prospect) => Begin([hash, prospect]);

        /// <summary>
        /// A non-generic handler type means Begin parses no result: subscribers only learn, through
        /// Error, whether the call failed, including on a soap:Fault.
        /// </summary>
        public event AsyncCompletedEventHandler RegisterForPushCompleted;
        public void RegisterForPushAsync(string hash, string deviceId, string token, int appId, string os) =>
            Begin([hash, deviceId, token, appId, os]);

        public event AsyncCompletedEventHandler RegisterForPushWithBranchCompleted;
        public void RegisterForPushWithBranchAsync(string hash, string deviceId, string token, int appId, string os, int branchId) =>
            Begin([hash, deviceId, token, appId, os, branchId]);

        public event AsyncCompletedEventHandler RegisterUserAccountCompleted;
        /// <summary>
        /// The account object travels as nested elements after the seven scalar arguments; all
        /// eight must stay in this order.
        /// </summary>
        public void RegisterUserAccountAsync(string hash, int accountType, int appId, string userName, string email, string name, string pushToken, UserAccountObject account) =>
            Begin([hash, accountType, appId, userName, email, name, pushToken, account]);

        public event AsyncCompletedEventHandler RegisterThirdPartyDataCompleted;
        public void RegisterThirdPartyDataAsync(string hash, string deviceId, string pushToken, int appId, string extraData, string thirdPartyData, ThirdPartyDataType dataType) =>
            Begin([hash, deviceId, pushToken, appId, extraData, thirdPartyData, dataType]);

        public event EventHandler<AuthenticateUserThirdPartyWithBranchCompletedEventArgs> AuthenticateUserThirdPartyWithBranchCompleted;
        /// <summary>
        /// The int result comes from parsing the result element's text with invariant culture.
        /// </summary>
        public void AuthenticateUserThirdPartyWithBranchAsync(string hash, int appId, GymThirdPartyType type, string user, string password, int branchId) =>
            Begin([hash, appId, type, user, password, branchId]);

        public event EventHandler<LoginUserThirdPartyWithBranchCompletedEventArgs> LoginUserThirdPartyWithBranchCompleted;
        public void LoginUserThirdPartyWithBranchAsync(string hash, int appId, ThirdPartyLoginType loginType, string user, string password, int branchId) =>
            Begin([hash, appId, loginType, user, password, branchId]);

        public event EventHandler<GetThirdPartyLoginUrlCompletedEventArgs> GetThirdPartyLoginUrlCompleted;
        public void GetThirdPartyLoginUrlAsync(int appId, int branchId, GymThirdPartyType type) => Begin([appId, branchId, type]);

        public event EventHandler<GetClientPersonalInfoThirdPartyWithBranchCompletedEventArgs> GetClientPersonalInfoThirdPartyWithBranchCompleted;
        public void GetClientPersonalInfoThirdPartyWithBranchAsync(string hash, int appId, GymThirdPartyType type, int clientId, int branchId) =>
            Begin([hash, appId, type, clientId, branchId]);

        public event EventHandler<GetClientPersonalInfoThirdPartyWithBranchAndClientStringCompletedEventArgs> GetClientPersonalInfoThirdPartyWithBranchAndClientStringCompleted;
        /// <summary>
        /// Differs from the operation above only in taking clientId as a string; as a separate
        /// operation name it sends its own SOAPAction and body element.
        /// </summary>
        public void GetClientPersonalInfoThirdPartyWithBranchAndClientStringAsync(string hash, int appId, GymThirdPartyType type, string clientId, int branchId) =>
            Begin([hash, appId, type, clientId, branchId]);

        public event EventHandler<GetFitnessVoordeelDataCompletedEventArgs> GetFitnessVoordeelDataCompleted;
        public void GetFitnessVoordeelDataAsync(string hash, string user, string password) => Begin([hash, user, password]);

        public event EventHandler<KlikschemaRequestCodeCompletedEventArgs> KlikschemaRequestCodeCompleted;
        /// <summary>
        /// birthDate is sent exactly as the caller formatted it; no date conversion happens on this
        /// path.
        /// </summary>
        public void KlikschemaRequestCodeAsync(string hash, int appId, string user, string birthDate, int branchId) =>
            Begin([hash, appId, user, birthDate, branchId]);

        public event EventHandler<KlikschemaPasscodeAuthenticationCompletedEventArgs> KlikschemaPasscodeAuthenticationCompleted;
        public void KlikschemaPasscodeAuthenticationAsync(string hash, int appId, string passcode, string sid, string aid, int branchId) =>
            Begin([hash, appId, passcode, sid, aid, branchId]);

        public event EventHandler<GetBookableLessonsCompletedEventArgs> GetBookableLessonsCompleted;
        /// <summary>
        /// The date here is a caller-formatted string, unlike the WithDate booking operations,
        /// which take a DateTime.
        /// </summary>
        public void GetBookableLessonsAsync(string hash, int appId, int branchId, int lessonId, GymThirdPartyType type, int clientId, string date) =>
            Begin([hash, appId, branchId, lessonId, type, clientId, date]);

        public event EventHandler<GetBookedLessonsCompletedEventArgs> GetBookedLessonsCompleted;
        public void GetBookedLessonsAsync(string hash, int appId, int branchId, int clientId, GymThirdPartyType type) =>
            Begin([hash, appId, branchId, clientId, type]);

        public event EventHandler<MakeBookingThirdPartyCompletedEventArgs> MakeBookingThirdPartyCompleted;
        public void MakeBookingThirdPartyAsync(string hash, int appId, int branchId, int contentId, GymThirdPartyType type, int clientId, int lessonId, string extra, int persons) =>
            Begin([hash, appId, branchId, contentId, type, clientId, lessonId, extra, persons]);

        public event EventHandler<MakeBookingThirdPartyWithDateCompletedEventArgs> MakeBookingThirdPartyWithDateCompleted;
        /// <summary>
        /// A DateTime argument is written in round-trip form: a UTC value ends in Z, a local one
        /// carries the device's offset, and an unspecified one has neither.
        /// </summary>
        public void MakeBookingThirdPartyWithDateAsync(string hash, int appId, int branchId, int contentId, GymThirdPartyType type, int clientId, int lessonId, DateTime date, int persons) =>
            Begin([hash, appId, branchId, contentId, type, clientId, lessonId, date, persons]);

        public event EventHandler<RemoveBookingThirdPartyCompletedEventArgs> RemoveBookingThirdPartyCompleted;
        /// <summary>
        /// Same parameters as MakeBookingThirdPartyAsync without persons; the result uses the same
        /// reservation result type.
        /// </summary>
        public void RemoveBookingThirdPartyAsync(string hash, int appId, int branchId, int contentId, GymThirdPartyType type, int clientId, int lessonId, string extra) =>
            Begin([hash, appId, branchId, contentId, type, clientId, lessonId, extra]);

        public event EventHandler<RemoveBookingThirdPartyWithDateCompletedEventArgs> RemoveBookingThirdPartyWithDateCompleted;
        public void RemoveBookingThirdPartyWithDateAsync(string hash, int appId, int branchId, int contentId, GymThirdPartyType type, int clientId, int lessonId, DateTime date) =>
            Begin([hash, appId, branchId, contentId, type, clientId, lessonId, date]);
    }

    /// <summary>
    /// Each parameter list matches the four values Begin passes to the constructor by reflection
    /// (result, error, false, null); the generic argument is the type FromXml builds from the
    /// result element.
    /// </summary>
    public class GetFormCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<string>(r, e, c, s);
    public class GetFormByIdCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<string>(r, e, c, s);
    /// <summary>
    /// For bool results, FromXml lowercases the text before parsing, so True and true are both
    /// accepted.
    /// </summary>
    public class SendFormCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<bool>(r, e, c, s);
    public class GetAppSectionsCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<string>(r, e, c, s);
    /// <summary>
    /// For array results, every child of the result element becomes one Content, whatever the
    /// child's name.
    /// </summary>
    public class GetContentItemsCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<Content[]>(r, e, c, s);
    public class GetContentItemsSearchEventsWithBranchCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<Content[]>(r, e, c, s);
    public class GetContentItemsSearchJobsCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<Content[]>(r, e, c, s);
    public class GetContentItemsWithContentTypeCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<Content[]>(r, e, c, s);
    public class GetContentItemsWithContentTypeAndBranchCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<Content[]>(r, e, c, s);
    /// <summary>
    /// Reading Result when the call failed throws instead of returning a value, so handlers check
    /// Error first.
    /// </summary>
    public class AddContentItemCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<int>(r, e, c, s);
    public class GetContribContentItemsCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<ContribContent[]>(r, e, c, s);
    public class GetContribContentItemCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<ContribContent>(r, e, c, s);
    public class AddJobApplyCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<bool>(r, e, c, s);
    public class AddProspectCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<bool>(r, e, c, s);
    public class AuthenticateUserThirdPartyWithBranchCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<int>(r, e, c, s);
    public class LoginUserThirdPartyWithBranchCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<int>(r, e, c, s);
    public class GetThirdPartyLoginUrlCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<string>(r, e, c, s);
    public class GetClientPersonalInfoThirdPartyWithBranchCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GymPersonalInfoObject>(r, e, c, s);
    public class GetClientPersonalInfoThirdPartyWithBranchAndClientStringCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GymPersonalInfoObject>(r, e, c, s);
    public class GetFitnessVoordeelDataCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<string>(r, e, c, s);
    public class KlikschemaRequestCodeCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<KlikschemaResult>(r, e, c, s);
    public class KlikschemaPasscodeAuthenticationCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<KlikschemaResult>(r, e, c, s);
    public class GetBookableLessonsCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GymBookLessonInfo[]>(r, e, c, s);
    public class GetBookedLessonsCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GymLessonInfoObject[]>(r, e, c, s);
    /// <summary>
    /// Four booking operations share GymLessonReservationResult, which is filled from the result
    /// element's children by property name.
    /// </summary>
    public class MakeBookingThirdPartyCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GymLessonReservationResult>(r, e, c, s);
    public class MakeBookingThirdPartyWithDateCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GymLessonReservationResult>(r, e, c, s);
    public class RemoveBookingThirdPartyCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GymLessonReservationResult>(r, e, c, s);
    public class RemoveBookingThirdPartyWithDateCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GymLessonReservationResult>(r, e, c, s);
}
