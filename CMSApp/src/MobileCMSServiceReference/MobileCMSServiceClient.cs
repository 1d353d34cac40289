/*
 * Each service operation is a pair here: a void XxxAsync method that hands its one request, as a
 * one-element collection, to SoapClient.Begin, and a matching XxxCompleted event with its own args
 * type that carries the typed result. All operations share the one address and contract prefix set
 * in the constructor. No method returns data, so a caller must attach a handler to the event
 * before calling the method. The args classes at the end only fix the result type of
 * CompletedEventArgs<T> and pass their four values through.
 */
using System;
using Velrivel.CMSApi.MobileCMSWebservice;

namespace MobileCMSServiceReference
{
    // Client of the CMS service (WCF, basic HTTP binding: SOAP 1.1): the app configuration,
    // content queries by request, polls, notifications, lessons, logins and the swim school (LLVS).
    // Each XxxAsync(request) raises XxxCompleted.
    public class MobileCMSServiceClient : SoapClient
    {
        /// <summary>
        /// Every operation of this client goes to the one endpoint that ServiceAddress builds from
        /// MobileCMSService.svc, under the fixed contract prefix IMobileCMSService/, so an
        /// operation of another service contract needs a client of its own.
        /// </summary>
        public MobileCMSServiceClient() : base(ServiceAddress("MobileCMSService.svc"), "IMobileCMSService/") { }

        public event EventHandler<GetAppConfigCompletedEventArgs> GetAppConfigCompleted;
        /// <summary>
        /// [request] is a C# collection expression. Begin gets only this collection, so the request
        /// object is the single argument sent, and nothing on this line names the operation or the
        /// event to raise.
        /// </summary>
        public void GetAppConfigAsync(GetAppConfigRequest request) => Begin([request]);

        public event EventHandler<GetAppConfigByAppSecretCompletedEventArgs> GetAppConfigByAppSecretCompleted;
        /// <summary>
        /// Completes with the same GetAppConfigResult type as GetAppConfig, so one result handler
        /// can serve both events.
        /// </summary>
        public void GetAppConfigByAppSecretAsync(GetAppConfigByAppSecretRequest request) => Begin([request]);

        public event EventHandler<SearchForContainerAppsCompletedEventArgs> SearchForContainerAppsCompleted;
        public void SearchForContainerAppsAsync(SearchForContainerAppsRequest request) => Begin([request]);

        public event EventHandler<GetAppStoreDataCompletedEventArgs> GetAppStoreDataCompleted;
        public void GetAppStoreDataAsync(GetAppStoreDataRequest request) => Begin([request]);

        public event EventHandler<GetContentItemsCompletedEventArgs> GetContentItemsCompleted;
        public void GetContentItemsAsync(GetContentItemsRequest request) => Begin([request]);

        public event EventHandler<GetContribContentItemsCompletedEventArgs> GetContribContentItemsCompleted;
        public void GetContribContentItemsAsync(GetContribContentItemsRequest request) => Begin([request]);

        public event EventHandler<GetLessonSchedulesCompletedEventArgs> GetLessonSchedulesCompleted;
        public void GetLessonSchedulesAsync(GetLessonSchedulesRequest request) => Begin([request]);

        public event EventHandler<GetPollsCompletedEventArgs> GetPollsCompleted;
        public void GetPollsAsync(GetPollsRequest request) => Begin([request]);

        public event EventHandler<SubmitPollCompletedEventArgs> SubmitPollCompleted;
        /// <summary>
        /// SubmitPoll completes with a plain bool rather than a result object, and SendPushUser
        /// does the same.
        /// </summary>
        public void SubmitPollAsync(SubmitPollRequest request) => Begin([request]);

        public event EventHandler<QueryNotificationsCompletedEventArgs> QueryNotificationsCompleted;
        public void QueryNotificationsAsync(QueryNotificationsRequest request) => Begin([request]);

        public event EventHandler<SendPushUserCompletedEventArgs> SendPushUserCompleted;
        public void SendPushUserAsync(SendPushUserRequest request) => Begin([request]);

        public event EventHandler<GetContentAttributesCompletedEventArgs> GetContentAttributesCompleted;
        public void GetContentAttributesAsync(GetContentAttributesRequest request) => Begin([request]);

        public event EventHandler<SaveContentAttributeCompletedEventArgs> SaveContentAttributeCompleted;
        public void SaveContentAttributeAsync(SaveContentAttributeRequest request) => Begin([request]);

        public event EventHandler<GetUsersGroupsCompletedEventArgs> GetUsersGroupsCompleted;
        public void GetUsersGroupsAsync(GetUsersGroupsRequest request) => Begin([request]);

        public event EventHandler<AuthenticateCompletedEventArgs> AuthenticateCompleted;
        /// <summary>
        /// Authenticate and AuthenticateAppUser are separate operations with separate result types.
        /// LLVSAuthenticate is a third one, with a request type of its own.
        /// </summary>
        public void AuthenticateAsync(AuthenticateRequest request) => Begin([request]);

        public event EventHandler<AuthenticateAppUserCompletedEventArgs> AuthenticateAppUserCompleted;
        public void AuthenticateAppUserAsync(AuthenticateAppUserRequest request) => Begin([request]);

        public event EventHandler<GetAppointmentsCompletedEventArgs> GetAppointmentsCompleted;
        public void GetAppointmentsAsync(GetAppointmentsRequest request) => Begin([request]);

        public event EventHandler<LLVSAuthenticateCompletedEventArgs> LLVSAuthenticateCompleted;
        /// <summary>
        /// Takes AuthenticateRequest1, which is a different type from the AuthenticateRequest of
        /// Authenticate, so one request cannot be passed to the other operation.
        /// </summary>
        public void LLVSAuthenticateAsync(AuthenticateRequest1 request) => Begin([request]);

        public event EventHandler<LLVSGetFamilyDataCompletedEventArgs> LLVSGetFamilyDataCompleted;
        /// <summary>
        /// Each of the three LLVSGet operations takes its own request type and completes through
        /// its own event and args class.
        /// </summary>
        public void LLVSGetFamilyDataAsync(LLVSGetFamilyDataRequest request) => Begin([request]);

        public event EventHandler<LLVSGetPersonOverviewCompletedEventArgs> LLVSGetPersonOverviewCompleted;
        public void LLVSGetPersonOverviewAsync(LLVSGetPersonOverviewRequest request) => Begin([request]);

        public event EventHandler<LLVSGetPersonLessengroupDetailCompletedEventArgs> LLVSGetPersonLessengroupDetailCompleted;
        public void LLVSGetPersonLessengroupDetailAsync(LLVSGetPersonLessengroupDetailRequest request) => Begin([request]);
    }

    /// <summary>
    /// Each args class passes r, e, c and s unchanged and in that order to
    /// CompletedEventArgs&lt;T&gt;. The raw result arrives as object r, and T only names the result
    /// type for the base class.
    /// </summary>
    public class GetAppConfigCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GetAppConfigResult>(r, e, c, s);
    /// <summary>
    /// Shares GetAppConfigResult with GetAppConfigCompletedEventArgs but stays a class of its own,
    /// because each event has its own args type.
    /// </summary>
    public class GetAppConfigByAppSecretCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GetAppConfigResult>(r, e, c, s);
    public class SearchForContainerAppsCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<SearchForContainerAppsResult>(r, e, c, s);
    public class GetAppStoreDataCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GetAppStoreDataResult>(r, e, c, s);
    public class GetContentItemsCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GetContentItemsResult>(r, e, c, s);
    public class GetContribContentItemsCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GetContribContentItemsResult>(r, e, c, s);
    public class GetLessonSchedulesCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GetLessonSchedulesResult>(r, e, c, s);
    public class GetPollsCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GetPollsResult>(r, e, c, s);
    public class SubmitPollCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<bool>(r, e, c, s);
    public class QueryNotificationsCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<QueryNotificationsResult>(r, e, c, s);
    public class SendPushUserCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<bool>(r, e, c, s);
    public class GetContentAttributesCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GetContentAttributesResult>(r, e, c, s);
    public class SaveContentAttributeCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<SaveContentAttributeResult>(r, e, c, s);
    public class GetUsersGroupsCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GetUsersGroupsResult>(r, e, c, s);
    public class AuthenticateCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<AuthenticateResult>(r, e, c, s);
    public class AuthenticateAppUserCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<AuthenticateAppUserResult>(r, e, c, s);
    public class GetAppointmentsCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<GetAppointmentsResult>(r, e, c, s);
    public class LLVSAuthenticateCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<LLVSAuthenticateResult>(r, e, c, s);
    public class LLVSGetFamilyDataCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<LLVSGetFamilyDataResult>(r, e, c, s);
    public class LLVSGetPersonOverviewCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<LLVSGetPersonOverviewResult>(r, e, c, s);
    public class LLVSGetPersonLessengroupDetailCompletedEventArgs(object r, Exception e, bool c, object s) : CompletedEventArgs<LLVSGetPersonLessengroupDetailResult>(r, e, c, s);
}
