/*
 * Wraps SOAP client calls for media, imaging, event, pull-point and subscription-manager bindings,
 * and adds helpers that read and write native structures by fixed byte offsets, with pointers held
 * as 32-bit integers. Each binding wrapper reads a context value at +4 of its handle and returns
 * 20 without calling when that value is zero. Otherwise it forwards that value, the 32-bit value
 * at +8, a literal 0 and the caller's request and response pointers. The vector helpers share one
 * layout: a container proxy pointer at +0 and the first, last and capacity-end pointers at +12,
 * +16 and +20. The remaining helpers move or fill runs of fixed-size elements, set and read small
 * value records, build a PullMessages SOAP envelope as text, and give an eventer thread its entry
 * point.
 */
using System;
using OnvifLib;

partial class Module1 {

    internal static unsafe int MediaBinding_SetVideoAnalyticsConfiguration(MediaBinding* h, _ns8__SetVideoAnalyticsConfiguration* ns8__SetVideoAnalyticsConfiguration, _ns8__SetVideoAnalyticsConfigurationResponse* ns8__SetVideoAnalyticsConfigurationResponse) {
        // The handle's word at +4 is read as an unsigned context value; it is the first argument
        // of every call in this group of wrappers.
        uint soap = (uint)*(int*)((byte*)h + 4);
        // A zero context means the handle has nothing to call through, so the wrapper reports 20
        // and leaves the response untouched.
        if (soap == 0u)
            return 20;
        // The word at +8 of the handle is the second argument and 0 the third; the request is read
        // and the response filled by the called routine, whose int result is returned unchanged.
        return soap_call___ns8__SetVideoAnalyticsConfiguration(soap, *(int*)((byte*)h + 8), 0, ns8__SetVideoAnalyticsConfiguration, ns8__SetVideoAnalyticsConfigurationResponse);
    }

    internal static unsafe int MediaBinding_SetMetadataConfiguration(MediaBinding* h, _ns8__SetMetadataConfiguration* ns8__SetMetadataConfiguration, _ns8__SetMetadataConfigurationResponse* ns8__SetMetadataConfigurationResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns8__SetMetadataConfiguration(soap, *(int*)((byte*)h + 8), 0, ns8__SetMetadataConfiguration, ns8__SetMetadataConfigurationResponse);
    }

    internal static unsafe int MediaBinding_GetVideoSourceConfigurationOptions(MediaBinding* h, _ns8__GetVideoSourceConfigurationOptions* ns8__GetVideoSourceConfigurationOptions, _ns8__GetVideoSourceConfigurationOptionsResponse* ns8__GetVideoSourceConfigurationOptionsResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns8__GetVideoSourceConfigurationOptions(soap, *(int*)((byte*)h + 8), 0, ns8__GetVideoSourceConfigurationOptions, ns8__GetVideoSourceConfigurationOptionsResponse);
    }

    internal static unsafe int MediaBinding_GetVideoEncoderConfigurationOptions(MediaBinding* h, _ns8__GetVideoEncoderConfigurationOptions* ns8__GetVideoEncoderConfigurationOptions, _ns8__GetVideoEncoderConfigurationOptionsResponse* ns8__GetVideoEncoderConfigurationOptionsResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns8__GetVideoEncoderConfigurationOptions(soap, *(int*)((byte*)h + 8), 0, ns8__GetVideoEncoderConfigurationOptions, ns8__GetVideoEncoderConfigurationOptionsResponse);
    }

    internal static unsafe int MediaBinding_GetAudioSourceConfigurationOptions(MediaBinding* h, _ns8__GetAudioSourceConfigurationOptions* ns8__GetAudioSourceConfigurationOptions, _ns8__GetAudioSourceConfigurationOptionsResponse* ns8__GetAudioSourceConfigurationOptionsResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns8__GetAudioSourceConfigurationOptions(soap, *(int*)((byte*)h + 8), 0, ns8__GetAudioSourceConfigurationOptions, ns8__GetAudioSourceConfigurationOptionsResponse);
    }

    internal static unsafe int MediaBinding_GetAudioEncoderConfigurationOptions(MediaBinding* h, _ns8__GetAudioEncoderConfigurationOptions* ns8__GetAudioEncoderConfigurationOptions, _ns8__GetAudioEncoderConfigurationOptionsResponse* ns8__GetAudioEncoderConfigurationOptionsResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns8__GetAudioEncoderConfigurationOptions(soap, *(int*)((byte*)h + 8), 0, ns8__GetAudioEncoderConfigurationOptions, ns8__GetAudioEncoderConfigurationOptionsResponse);
    }

    internal static unsafe int MediaBinding_GetMetadataConfigurationOptions(MediaBinding* h, _ns8__GetMetadataConfigurationOptions* ns8__GetMetadataConfigurationOptions, _ns8__GetMetadataConfigurationOptionsResponse* ns8__GetMetadataConfigurationOptionsResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns8__GetMetadataConfigurationOptions(soap, *(int*)((byte*)h + 8), 0, ns8__GetMetadataConfigurationOptions, ns8__GetMetadataConfigurationOptionsResponse);
    }

    /// <summary>
    /// The result of the call is returned as it is; on a nonzero result the response may not have
    /// been filled, so callers should check the return before reading it.
    /// </summary>
    internal static unsafe int MediaBinding_GetStreamUri(MediaBinding* h, _ns8__GetStreamUri* ns8__GetStreamUri, _ns8__GetStreamUriResponse* ns8__GetStreamUriResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns8__GetStreamUri(soap, *(int*)((byte*)h + 8), 0, ns8__GetStreamUri, ns8__GetStreamUriResponse);
    }

    internal static unsafe int MediaBinding_StartMulticastStreaming(MediaBinding* h, _ns8__StartMulticastStreaming* ns8__StartMulticastStreaming, _ns8__StartMulticastStreamingResponse* ns8__StartMulticastStreamingResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns8__StartMulticastStreaming(soap, *(int*)((byte*)h + 8), 0, ns8__StartMulticastStreaming, ns8__StartMulticastStreamingResponse);
    }

    internal static unsafe int MediaBinding_StopMulticastStreaming(MediaBinding* h, _ns8__StopMulticastStreaming* ns8__StopMulticastStreaming, _ns8__StopMulticastStreamingResponse* ns8__StopMulticastStreamingResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns8__StopMulticastStreaming(soap, *(int*)((byte*)h + 8), 0, ns8__StopMulticastStreaming, ns8__StopMulticastStreamingResponse);
    }

    internal static unsafe int MediaBinding_SetSynchronizationPoint(MediaBinding* h, _ns8__SetSynchronizationPoint* ns8__SetSynchronizationPoint, _ns8__SetSynchronizationPointResponse* ns8__SetSynchronizationPointResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns8__SetSynchronizationPoint(soap, *(int*)((byte*)h + 8), 0, ns8__SetSynchronizationPoint, ns8__SetSynchronizationPointResponse);
    }

    internal static unsafe int MediaBinding_GetSnapshotUri(MediaBinding* h, _ns8__GetSnapshotUri* ns8__GetSnapshotUri, _ns8__GetSnapshotUriResponse* ns8__GetSnapshotUriResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns8__GetSnapshotUri(soap, *(int*)((byte*)h + 8), 0, ns8__GetSnapshotUri, ns8__GetSnapshotUriResponse);
    }

    /// <summary>
    /// The imaging wrappers use the same handle layout as the media ones: context at +4, second
    /// argument at +8.
    /// </summary>
    internal static unsafe int ImagingBinding_GetImagingSettings(ImagingBinding* h, _ns12__GetImagingSettings* ns12__GetImagingSettings, _ns12__GetImagingSettingsResponse* ns12__GetImagingSettingsResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns12__GetImagingSettings(soap, *(int*)((byte*)h + 8), 0, ns12__GetImagingSettings, ns12__GetImagingSettingsResponse);
    }

    internal static unsafe int ImagingBinding_SetImagingSettings(ImagingBinding* h, _ns12__SetImagingSettings* ns12__SetImagingSettings, _ns12__SetImagingSettingsResponse* ns12__SetImagingSettingsResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns12__SetImagingSettings(soap, *(int*)((byte*)h + 8), 0, ns12__SetImagingSettings, ns12__SetImagingSettingsResponse);
    }

    internal static unsafe int ImagingBinding_GetOptions(ImagingBinding* h, _ns12__GetOptions* ns12__GetOptions, _ns12__GetOptionsResponse* ns12__GetOptionsResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns12__GetOptions(soap, *(int*)((byte*)h + 8), 0, ns12__GetOptions, ns12__GetOptionsResponse);
    }

    internal static unsafe int ImagingBinding_Move(ImagingBinding* h, _ns12__Move* ns12__Move, _ns12__MoveResponse* ns12__MoveResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns12__Move(soap, *(int*)((byte*)h + 8), 0, ns12__Move, ns12__MoveResponse);
    }

    internal static unsafe int ImagingBinding_Stop(ImagingBinding* h, _ns12__Stop* ns12__Stop, _ns12__StopResponse* ns12__StopResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns12__Stop(soap, *(int*)((byte*)h + 8), 0, ns12__Stop, ns12__StopResponse);
    }

    internal static unsafe int ImagingBinding_GetStatus(ImagingBinding* h, _ns12__GetStatus* ns12__GetStatus, _ns12__GetStatusResponse* ns12__GetStatusResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns12__GetStatus(soap, *(int*)((byte*)h + 8), 0, ns12__GetStatus, ns12__GetStatusResponse);
    }

    internal static unsafe int ImagingBinding_GetMoveOptions(ImagingBinding* h, _ns12__GetMoveOptions* ns12__GetMoveOptions, _ns12__GetMoveOptionsResponse* ns12__GetMoveOptionsResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns12__GetMoveOptions(soap, *(int*)((byte*)h + 8), 0, ns12__GetMoveOptions, ns12__GetMoveOptionsResponse);
    }

    /// <summary>
    /// The event wrappers take ns13 request and response types and pass them to calls named with
    /// ns21; the pointers are passed through unchanged.
    /// </summary>
    internal static unsafe int EventBinding_CreatePullPointSubscription(EventBinding* h, _ns13__CreatePullPointSubscription* ns13__CreatePullPointSubscription, _ns13__CreatePullPointSubscriptionResponse* ns13__CreatePullPointSubscriptionResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns21__CreatePullPointSubscription(soap, *(int*)((byte*)h + 8), 0, ns13__CreatePullPointSubscription, ns13__CreatePullPointSubscriptionResponse);
    }

    internal static unsafe int EventBinding_GetEventProperties(EventBinding* h, _ns13__GetEventProperties* ns13__GetEventProperties, _ns13__GetEventPropertiesResponse* ns13__GetEventPropertiesResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns21__GetEventProperties(soap, *(int*)((byte*)h + 8), 0, ns13__GetEventProperties, ns13__GetEventPropertiesResponse);
    }

    /// <summary>
    /// Pull-point wrappers pass their ns13 types to the ns20-named calls, with the same
    /// zero-context check as above.
    /// </summary>
    internal static unsafe int PullPointSubscriptionBinding_PullMessages(PullPointSubscriptionBinding* h, _ns13__PullMessages* ns13__PullMessages, _ns13__PullMessagesResponse* ns13__PullMessagesResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns20__PullMessages(soap, *(int*)((byte*)h + 8), 0, ns13__PullMessages, ns13__PullMessagesResponse);
    }

    internal static unsafe int PullPointSubscriptionBinding_SetSynchronizationPoint(PullPointSubscriptionBinding* h, _ns13__SetSynchronizationPoint* ns13__SetSynchronizationPoint, _ns13__SetSynchronizationPointResponse* ns13__SetSynchronizationPointResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns20__SetSynchronizationPoint(soap, *(int*)((byte*)h + 8), 0, ns13__SetSynchronizationPoint, ns13__SetSynchronizationPointResponse);
    }

    /// <summary>
    /// Subscription-manager wrappers hand ns4 types to the ns22-named calls.
    /// </summary>
    internal static unsafe int SubscriptionManagerBinding_Renew(SubscriptionManagerBinding* h, _ns4__Renew* ns4__Renew, _ns4__RenewResponse* ns4__RenewResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns22__Renew(soap, *(int*)((byte*)h + 8), 0, ns4__Renew, ns4__RenewResponse);
    }

    internal static unsafe int SubscriptionManagerBinding_Unsubscribe(SubscriptionManagerBinding* h, _ns4__Unsubscribe* ns4__Unsubscribe, _ns4__UnsubscribeResponse* ns4__UnsubscribeResponse) {
        uint soap = (uint)*(int*)((byte*)h + 4);
        if (soap == 0u)
            return 20;
        return soap_call___ns22__Unsubscribe(soap, *(int*)((byte*)h + 8), 0, ns4__Unsubscribe, ns4__UnsubscribeResponse);
    }

    /// <summary>
    /// Deletes the block whose address sits in the first 32-bit word of h; h itself is not freed
    /// and its word is left as it was.
    /// </summary>
    internal static unsafe void ReleaseContainerProxy(std.cu* h) {
        delete((void*)*(int*)h);
    }

    /// <summary>
    /// Frees _Ptr; the third, count-like argument and h play no part.
    /// </summary>
    internal static unsafe void Deallocate(std.cs* h, std.cm* _Ptr, uint __unnamed001) {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Puts the record into the unset state: the flag byte at +0 becomes 0 and both doubles at +8
    /// and +16 become 0.
    /// </summary>
    internal static unsafe DoubleRange* DoubleRange_Construct(DoubleRange* h) {
        *(sbyte*)h = 0;
        *(double*)((byte*)h + 8) = 0d;
        *(double*)((byte*)h + 16) = 0d;
        return h;
    }

    /// <summary>
    /// Clears three 24-byte blocks at +0, +24 and +48, each laid out like a DoubleRange with a flag
    /// byte and two doubles, so ImagingOptionSpace_IsValid reports false afterwards.
    /// </summary>
    internal static unsafe ImagingOptionSpace* ImagingOptionSpace_Construct(ImagingOptionSpace* h) {
        *(sbyte*)h = 0;
        *(double*)((byte*)h + 8) = 0d;
        *(double*)((byte*)h + 16) = 0d;
        *(sbyte*)((byte*)h + 24) = 0;
        *(double*)((byte*)h + 24 + 8) = 0d;
        *(double*)((byte*)h + 24 + 16) = 0d;
        *(sbyte*)((byte*)h + 48) = 0;
        *(double*)((byte*)h + 48 + 8) = 0d;
        *(double*)((byte*)h + 48 + 16) = 0d;
        return h;
    }

    /// <summary>
    /// The token is the storage object at +0, returned as a C string; the encoding that follows at
    /// +28 shows that this storage occupies 28 bytes.
    /// </summary>
    internal static unsafe sbyte* VideoStreamCfg_GetToken(VideoStreamCfg* h) {
        return NativeStorage_CStr((std.NativeStorage*)h);
    }

    internal static unsafe e_VideoStreamEncoding VideoStreamCfg_GetEncoding(VideoStreamCfg* h) {
        // The int at +28 is cast to the enum without a range check, so any stored value comes back
        // as is.
        return (e_VideoStreamEncoding)(*(int*)((byte*)h + 28));
    }

    internal static unsafe int VideoStreamCfg_GetBitrate(VideoStreamCfg* h) {
        return *(int*)((byte*)h + 32);
    }

    internal static unsafe int VideoStreamCfg_GetInterval(VideoStreamCfg* h) {
        return *(int*)((byte*)h + 36);
    }

    /// <summary>
    /// Reads a 4-byte float at +40, right after the int fields at +32 and +36.
    /// </summary>
    internal static unsafe float VideoStreamCfg_GetQuality(VideoStreamCfg* h) {
        return *(float*)((byte*)h + 40);
    }

    /// <summary>
    /// Elements are 56 bytes, and the count is the difference between last (+16) and first (+12)
    /// divided by 56; for example 112 bytes apart gives 2, so the result is false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ServiceParamList_IsEmpty(std.ServiceParamVector* h) {
        return (*(int*)((byte*)h + 16) - *(int*)((byte*)h + 12)) / 56 == 0;
    }

    internal static unsafe void ReleaseContainerProxy(std.ee* h) {
        delete((void*)*(int*)h);
    }

    internal static unsafe void ReleaseContainerProxy(std.cq* h) {
        delete((void*)*(int*)h);
    }

    /// <summary>
    /// Fills r with the container proxy from +0 of h and the first-element pointer; r's first word
    /// is zeroed before the check, so r is written even when the check reports a problem.
    /// </summary>
    internal static unsafe std.ResolutionRange* ResolutionList_Begin(std.ResolutionVector* h, std.ResolutionRange* r) {
        ResolutionRect* v = (ResolutionRect*)*(int*)((byte*)h + 12);
        *(int*)r = 0;
        // A first pointer beyond last marks a damaged vector; this is reported through
        // _invalid_parameter_noinfo, and r is still filled after it returns.
        if (v > (ResolutionRect*)*(int*)((byte*)h + 16))
            _invalid_parameter_noinfo();
        *(int*)r = *(int*)h;
        *(int*)((byte*)r + 4) = (int)v;
        return r;
    }

    /// <summary>
    /// Same as ResolutionList_Begin, but the position stored in r is the last pointer at +16.
    /// </summary>
    internal static unsafe std.ResolutionRange* ResolutionList_End(std.ResolutionVector* h, std.ResolutionRange* r) {
        ResolutionRect* v = (ResolutionRect*)*(int*)((byte*)h + 16);
        *(int*)r = 0;
        if ((ResolutionRect*)*(int*)((byte*)h + 12) > v)
            _invalid_parameter_noinfo();
        *(int*)r = *(int*)h;
        *(int*)((byte*)r + 4) = (int)v;
        return r;
    }

    /// <summary>
    /// Builds the end position for a 56-byte-element vector: proxy from +0, position from +16, with
    /// the same first-not-after-last check.
    /// </summary>
    internal static unsafe std.ServiceParamRange* ServiceParamList_End(std.ServiceParamVector* h, std.ServiceParamRange* r) {
        OnvifServiceParam* v = (OnvifServiceParam*)*(int*)((byte*)h + 16);
        *(int*)r = 0;
        if ((OnvifServiceParam*)*(int*)((byte*)h + 12) > v)
            _invalid_parameter_noinfo();
        *(int*)r = *(int*)h;
        *(int*)((byte*)r + 4) = (int)v;
        return r;
    }

    internal static unsafe void Deallocate(std.ResolutionAllocator* h, ResolutionRect* _Ptr, uint __unnamed001) {
        delete((void*)_Ptr);
    }

    internal static unsafe void Deallocate(std.CapabilityAllocator* h, ns2__CapabilityCategory* _Ptr, uint __unnamed001) {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Two positions may be compared only when both carry the same non-null container word at +0;
    /// otherwise the mismatch is reported before the positions at +4 are compared.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(std.dz* h, std.dz* _Right) {
        uint container = (uint)*(int*)h;
        if (container == 0u || container != (uint)*(int*)_Right)
            _invalid_parameter_noinfo();
        return *(int*)((byte*)h + 4) != *(int*)((byte*)_Right + 4);
    }

    internal static unsafe void Deallocate(std.NativeAllocator* h, OnvifServiceParam* _Ptr, uint __unnamed001) {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Copies 4-byte elements from [_First, _Last) into the range that ends at _Dest, working from
    /// the back so that an overlapping destination placed after the source is not overwritten
    /// before it is read.
    /// </summary>
    internal static unsafe ns2__CapabilityCategory* MoveCategoriesBackward(ns2__CapabilityCategory* _First, ns2__CapabilityCategory* _Last, ns2__CapabilityCategory* _Dest) {
        // The result is the start of the destination. Example: _First 0x100, _Last 0x10C (three
        // elements) and _Dest 0x200 give 0x200 - 12 = 0x1F4; the ">> 2 << 2" rounds the byte
        // distance down to whole elements.
        ns2__CapabilityCategory* result = (ns2__CapabilityCategory*)((byte*)_Dest - (((byte*)_Last - (byte*)_First) >> 2 << 2));
        // A constant byte offset from each source element to its target; in the example it is
        // 0x200 - 0x10C = 0xF4.
        long offset = (byte*)_Dest - (byte*)_Last;
        for (byte* v = (byte*)_Last; v != (byte*)_First; )
        {
            // The pointer steps back before copying because _Last is one past the final element.
            v -= 4;
            *(int*)(v + offset) = *(int*)v;
        }
        return result;
    }

    /// <summary>
    /// Gives each 56-byte element in [_First, _Last) both of _Val's 28-byte storage parts, at +0
    /// and +28; an empty range changes nothing.
    /// </summary>
    internal static unsafe void FillServiceParams(OnvifServiceParam* _First, OnvifServiceParam* _Last, OnvifServiceParam* _Val) {
        for(; _First != _Last; _First = (OnvifServiceParam*)((byte*)_First + 56))
        {
            NativeStorage_Assign((std.NativeStorage*)_First, (std.NativeStorage*)_Val);
            NativeStorage_Assign((std.NativeStorage*)((byte*)_First + 28), (std.NativeStorage*)((byte*)_Val + 28));
        }
    }

    /// <summary>
    /// Copies the 56-byte elements forward into _Dest and returns the end of the destination; the
    /// tag arguments only choose this overload and are not read.
    /// </summary>
    internal static unsafe OnvifServiceParam* MoveServiceParams(OnvifServiceParam* _First, OnvifServiceParam* _Last, OnvifServiceParam* _Dest, std.random_access_iterator_tag __unnamed003, std._Nonscalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005) {
        // Example: two elements are 112 bytes apart, so the result is _Dest + 112.
        OnvifServiceParam* result = (OnvifServiceParam*)((byte*)_Dest + ((byte*)_Last - (byte*)_First) / 56 * 56);
        // The offset is taken from _First, so element i lands at _Dest + 56 * i. Because the copy
        // runs forward, an overlapping destination should start before the source.
        long offset = (byte*)_Dest - (byte*)_First;
        for (byte* v = (byte*)_First; v != (byte*)_Last; v += 56)
        {
            // Each element is handled as two 28-byte parts, at +0 and +28, each passed to
            // NativeStorage_Assign separately.
            NativeStorage_Assign((std.NativeStorage*)(v + offset), (std.NativeStorage*)v);
            NativeStorage_Assign((std.NativeStorage*)(v + 28 + offset), (std.NativeStorage*)(v + 28));
        }
        return result;
    }

    /// <summary>
    /// Backward counterpart of MoveServiceParams: it copies from the last element down, which lets
    /// a destination ending at _Dest overlap the source from above.
    /// </summary>
    internal static unsafe OnvifServiceParam* MoveServiceParamsBackward(OnvifServiceParam* _First, OnvifServiceParam* _Last, OnvifServiceParam* _Dest, std.random_access_iterator_tag __unnamed003, std._Nonscalar_ptr_iterator_tag __unnamed004, std._Range_checked_iterator_tag __unnamed005) {
        // Returns the start of the destination; with two elements (112 bytes) it is _Dest - 112.
        OnvifServiceParam* result = (OnvifServiceParam*)((byte*)_Dest - ((byte*)_Last - (byte*)_First) / 56 * 56);
        long offset = (byte*)_Dest - (byte*)_Last;
        for (byte* v = (byte*)_Last; v != (byte*)_First; )
        {
            // Step back first because _Last is one past the final element; each element is
            // assigned as two 28-byte parts.
            v -= 56;
            NativeStorage_Assign((std.NativeStorage*)(v + offset), (std.NativeStorage*)v);
            NativeStorage_Assign((std.NativeStorage*)(v + 28 + offset), (std.NativeStorage*)(v + 28));
        }
        return result;
    }

    /// <summary>
    /// Passes _Time straight to the C runtime's _time64 and returns its 64-bit seconds value.
    /// </summary>
    internal static unsafe long Time64(long* _Time) {
        return _time64(_Time);
    }

    internal static unsafe uint OnvifEventerThreadProc(void* pEventer) {
        // The thread always exits with 0, whatever happens inside OnvifEventer_PullMessages.
        OnvifEventer_PullMessages((OnvifEventer*)pEventer);
        return 0u;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool OnvifEventer_IsBusy(OnvifEventer* h) {
        return *((byte*)h + 84) != 0;
    }

    /// <summary>
    /// Builds a SOAP 1.2 envelope for a PullMessages request, with wsa:To and wsa:Action marked
    /// mustUnderstand and the caller's reference parameters placed in the header.
    /// </summary>
    internal static string BuildPullMessagesSoap(string subscriptionEndpoint, string subscriptionRefParams, int timeoutSecsParam, int numMessagesParam) {
        // The timeout becomes an ISO 8601 duration in seconds: 10 gives "PT10S" and 0 gives
        // "PT0S".
        string timeout = string.Format("PT{0}S", timeoutSecsParam);
        string messageLimit = numMessagesParam.ToString();
        // The endpoint and reference parameters are inserted verbatim, so they must already be
        // valid XML content; the action URI matches the PullMessagesRequest of the ONVIF events
        // WSDL.
        return "<SOAP-ENV:Envelope xmlns:SOAP-ENV=\"http://www.w3.org/2003/05/soap-envelope\"    xmlns:wsa=\"http://schemas.xmlsoap.org/ws/2004/08/addressing\"\n    xmlns:ns13=\"http://www.onvif.org/ver10/events/wsdl\">\n  <SOAP-ENV:Header>\n    <wsa:To SOAP-ENV:mustUnderstand=\"true\">"
            + subscriptionEndpoint
            + "</wsa:To>\n    "
            + subscriptionRefParams
            + "\n    <wsa:Action SOAP-ENV:mustUnderstand=\"true\">http://www.onvif.org/ver10/events/wsdl/PullPointSubscription/PullMessagesRequest</wsa:Action>\n  </SOAP-ENV:Header>\n  <SOAP-ENV:Body>\n    <ns13:PullMessages>\n      <ns13:Timeout>"
            + timeout
            + "</ns13:Timeout>\n      <ns13:MessageLimit>"
            + messageLimit
            + "</ns13:MessageLimit>\n    </ns13:PullMessages>\n  </SOAP-ENV:Body>\n</SOAP-ENV:Envelope>";
    }

    /// <summary>
    /// Entries are 4-byte pointers, so the count is (last - first) &gt;&gt; 2; with three entries,
    /// _Pos 3 is reported as out of range and _Pos 2 gives first + 8.
    /// </summary>
    internal static unsafe sbyte** CharPtrList_At(std.CharPtrVector* h, uint _Pos) {
        if (_Pos >= (uint)((*(int*)((byte*)h + 16) - *(int*)((byte*)h + 12)) >> 2))
            _invalid_parameter_noinfo();
        // The address is returned even after an out-of-range report, because the check does not
        // stop execution here.
        return (sbyte**)((int)(_Pos * 4u) + *(int*)((byte*)h + 12));
    }

    internal static unsafe void ReleaseContainerProxy(std.ew* h) {
        delete((void*)*(int*)h);
    }

    internal static unsafe void ReleaseContainerProxy(std.co* h) {
        delete((void*)*(int*)h);
    }

    internal static unsafe void ReleaseContainerProxy(std.cr* h) {
        delete((void*)*(int*)h);
    }

    /// <summary>
    /// Allocates a 4-byte proxy that holds a back pointer to h, then stores the proxy's address in
    /// h's first word, linking the container and its proxy both ways.
    /// </summary>
    internal static unsafe std.ew* AllocContainerProxy(std.ew* h, std.cn* _Al) {
        void* block = @new(4u);
        std._Aux_cont* proxy;
        bool constructed = false;
        try
        {
            // When @new returns null, no back pointer is written and h's first word ends up null.
            if (block != null)
            {
                *(int*)block = (int)h;
                proxy = (std._Aux_cont*)block;
            }
            else
            {
                proxy = null;
            }
            constructed = true;
        }
        finally
        {
            // The block is freed only if the try body did not finish; after a normal pass,
            // ownership moves to h.
            if (!constructed)
                delete(block, block);
        }
        *(int*)h = (int)proxy;
        return h;
    }

    /// <summary>
    /// Once the 28-byte elements have been destroyed and the block deleted, the pointers at +12,
    /// +16 and +20 are cleared, leaving an empty vector.
    /// </summary>
    internal static unsafe void StringList_Tidy(std.StringVector* h) {
        // Elements are 28 bytes. Each one gets NativeStorage_Destroy before the storage at +12 is deleted.
        uint first = (uint)*(int*)((byte*)h + 12);
        // A null first pointer means no storage is held, so only the clearing below happens; this
        // makes a second call harmless.
        if (first != 0u)
        {
            std.NativeStorage* last = (std.NativeStorage*)*(int*)((byte*)h + 16);
            for (std.NativeStorage* v = (std.NativeStorage*)first; v != last; v = (std.NativeStorage*)((byte*)v + 28))
                NativeStorage_Destroy(v);
            // The block is deleted through the first pointer, which the loop does not change.
            delete((void*)*(int*)((byte*)h + 12));
        }
        *(int*)((byte*)h + 12) = 0;
        *(int*)((byte*)h + 16) = 0;
        *(int*)((byte*)h + 20) = 0;
    }

    /// <summary>
    /// Frees a single list node; h and the count argument are not read.
    /// </summary>
    internal static unsafe void Deallocate(std.ey* h, std.ex._Node* _Ptr, uint __unnamed001) {
        delete((void*)_Ptr);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool OnvifDeviceInfo_IsEqual(OnvifDeviceInfo* h, OnvifDeviceInfo* r) {
        // Compares five 28-byte fields at +0, +28, +56, +84 and +112 in order, and stops at the
        // first one for which NativeStorage_Equals is false.
        return NativeStorage_Equals((std.NativeStorage*)h, (std.NativeStorage*)r)
            && NativeStorage_Equals((std.NativeStorage*)((byte*)h + 28), (std.NativeStorage*)((byte*)r + 28))
            && NativeStorage_Equals((std.NativeStorage*)((byte*)h + 56), (std.NativeStorage*)((byte*)r + 56))
            && NativeStorage_Equals((std.NativeStorage*)((byte*)h + 84), (std.NativeStorage*)((byte*)r + 84))
            && NativeStorage_Equals((std.NativeStorage*)((byte*)h + 112), (std.NativeStorage*)((byte*)r + 112));
    }

    /// <summary>
    /// Marks the range as set with flag 1 and stores min at +8 and max at +16; min is not checked
    /// against max.
    /// </summary>
    internal static unsafe DoubleRange* DoubleRange_Set(DoubleRange* h, double min, double max) {
        *(sbyte*)h = 1;
        *(double*)((byte*)h + 8) = min;
        *(double*)((byte*)h + 16) = max;
        return h;
    }

    /// <summary>
    /// Compares only the six doubles of the three blocks, using ==, so the flag bytes at +0, +24
    /// and +48 are ignored and a NaN bound never equals anything.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ImagingOptionSpace_Equals(ImagingOptionSpace* h, ImagingOptionSpace* s) {
        byte* a = (byte*)h;
        byte* b = (byte*)s;
        return *(double*)(a + 8) == *(double*)(b + 8) && *(double*)(a + 16) == *(double*)(b + 16)
            && *(double*)(a + 24 + 8) == *(double*)(b + 24 + 8) && *(double*)(a + 24 + 16) == *(double*)(b + 24 + 16)
            && *(double*)(a + 48 + 8) == *(double*)(b + 48 + 8) && *(double*)(a + 48 + 16) == *(double*)(b + 48 + 16);
    }

    /// <summary>
    /// True when at least one of the three blocks has its flag byte set; the bounds themselves are
    /// not examined.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ImagingOptionSpace_IsValid(ImagingOptionSpace* h) {
        return *(byte*)h != 0 || *((byte*)h + 24) != 0 || *((byte*)h + 48) != 0;
    }

    /// <summary>
    /// Stores n0 at +0 and n1 at +4 as given, with no ordering between them.
    /// </summary>
    internal static unsafe IntRange* IntRange_Set(IntRange* h, int n0, int n1) {
        *(int*)h = n0;
        *(int*)((byte*)h + 4) = n1;
        return h;
    }

    /// <summary>
    /// Width goes at +0 and height at +4; here h names the height, not the record.
    /// </summary>
    internal static unsafe ResolutionRect* ResolutionRect_Set(ResolutionRect* r, int w, int h) {
        *(int*)r = w;
        *(int*)((byte*)r + 4) = h;
        return r;
    }

    /// <summary>
    /// Three ints in order: frame-rate limit at +0, encoding interval at +4, bitrate limit at +8;
    /// the getters below read the same offsets.
    /// </summary>
    internal static unsafe VideoRateControl* VideoRateControl_Set(VideoRateControl* h, int frameRateLimit, int encodingInterval, int bitrateLimit) {
        *(int*)h = frameRateLimit;
        *(int*)((byte*)h + 4) = encodingInterval;
        *(int*)((byte*)h + 8) = bitrateLimit;
        return h;
    }

    /// <summary>
    /// Reads the frame-rate limit written at +0 by VideoRateControl_Set.
    /// </summary>
    internal static unsafe int VideoRateControl_GetFrameRateLimit(VideoRateControl* h) {
        return *(int*)h;
    }

    /// <summary>
    /// Reads the encoding interval written at +4 by VideoRateControl_Set.
    /// </summary>
    internal static unsafe int VideoRateControl_GetEncodingInterval(VideoRateControl* h) {
        return *(int*)((byte*)h + 4);
    }

    /// <summary>
    /// Returns the 32-bit pointer stored at +324; it is not dereferenced here, so it may be null.
    /// </summary>
    internal static unsafe s_DebugEntity* OnvifSiteConfig_GetDebugInfoPtr(OnvifSiteConfig* h) {
        return (s_DebugEntity*)*(int*)((byte*)h + 324);
    }

    /// <summary>
    /// Uses the same three-block comparison as ImagingOptionSpace_Equals: six doubles by ==, with
    /// the flag bytes at +0, +24 and +48 not compared.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PtzSpace_Equals(PtzSpace* h, PtzSpace* r) {
        byte* a = (byte*)h;
        byte* b = (byte*)r;
        return *(double*)(a + 8) == *(double*)(b + 8) && *(double*)(a + 16) == *(double*)(b + 16)
            && *(double*)(a + 24 + 8) == *(double*)(b + 24 + 8) && *(double*)(a + 24 + 16) == *(double*)(b + 24 + 16)
            && *(double*)(a + 48 + 8) == *(double*)(b + 48 + 8) && *(double*)(a + 48 + 16) == *(double*)(b + 48 + 16);
    }
}
