/*
 * Declares the Windows Firewall COM interfaces and enums for early-bound calls without a separate
 * interop assembly; TypeIdentifier marks them as embedded local types matched to the COM types by
 * GUID. Access starts at INetFwMgr, goes through LocalPolicy to the current profile, and from
 * there reaches the globally open ports and authorized applications collections. Callers fill an
 * INetFwOpenPort or INetFwAuthorizedApplication object and pass it to the matching collection's
 * Add.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace NetFwTypeLib
{
  /// <summary>
  /// Entry point of the chain; its GUID must match the firewall manager's COM interface, or casting
  /// the COM object to it fails.
  /// </summary>
  [ComImport, TypeIdentifier, Guid("F7898AF5-CAC4-4632-A2EC-DA06E5111AF2")]
  public interface INetFwMgr
  {
    [DispId(1)]
    INetFwPolicy LocalPolicy { [return: MarshalAs(UnmanagedType.Interface)] [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }
  [ComImport, Guid("D46D2478-9AC9-4008-9DC7-5563CE5536CC"), TypeIdentifier]
  public interface INetFwPolicy
  {
    [DispId(1)]
    INetFwProfile CurrentProfile { [return: MarshalAs(UnmanagedType.Interface)] [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }
  /// <summary>
  /// Only DispIds 8 and 10 are declared here; each property returns a live collection bound to the
  /// current profile.
  /// </summary>
  [ComImport, Guid("174A0DDA-E9F9-449D-993B-21AB667CA456"), TypeIdentifier]
  public interface INetFwProfile
  {
    [DispId(8)]
    INetFwOpenPorts GloballyOpenPorts { [return: MarshalAs(UnmanagedType.Interface)] [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    [DispId(10)]
    INetFwAuthorizedApplications AuthorizedApplications { [return: MarshalAs(UnmanagedType.Interface)] [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }
  [ComImport, TypeIdentifier, Guid("B5E64FFA-C2C5-444E-A301-FB5E00018050")]
  public interface INetFwAuthorizedApplication
  {
    [DispId(1)]
    string Name { [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] set; [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// Holds the executable path, the same string that INetFwAuthorizedApplications.Remove takes to
    /// find the entry to remove.
    /// </summary>
    [DispId(2)]
    string ProcessImageFileName { [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] set; [return: MarshalAs(UnmanagedType.BStr)] [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    [DispId(6)]
    bool Enabled { [param: In] [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] set; [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }
  /// <summary>
  /// Deriving from IEnumerable lets foreach walk the authorized applications through the
  /// GetEnumerator declared below.
  /// </summary>
  [ComImport, Guid("644EFD52-CCF9-486C-97A2-39F352570B30"), TypeIdentifier]
  public interface INetFwAuthorizedApplications : IEnumerable
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void Add([In] [MarshalAs(UnmanagedType.Interface)] INetFwAuthorizedApplication app);

    /// <summary>
    /// Entries are removed by executable path, not by display name or object reference.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void Remove([In] [MarshalAs(UnmanagedType.BStr)] string imageFileName);

    /// <summary>
    /// DispId -4 is the standard COM new-enum ID; the custom marshaler turns the returned
    /// IEnumVARIANT into a .NET IEnumerator.
    /// </summary>
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new IEnumerator GetEnumerator();
  }
  [ComImport, Guid("C0E9D7FA-E07E-430A-B19A-090CE82D92E2"), TypeIdentifier]
  public interface INetFwOpenPorts : IEnumerable
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void Add([In] [MarshalAs(UnmanagedType.Interface)] INetFwOpenPort Port);

    /// <summary>
    /// A port entry is identified by the port number and protocol pair, so removing TCP 80 leaves
    /// UDP 80 in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void Remove([In] int portNumber, [In] NET_FW_IP_PROTOCOL_ ipProtocol);

    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new IEnumerator GetEnumerator();
  }
  [ComImport, Guid("E0483BA0-47FF-4D9C-A6D6-7741D0B195F7"), TypeIdentifier]
  public interface INetFwOpenPort
  {
    [DispId(1)]
    string Name { [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] set; [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    [DispId(3)]
    NET_FW_IP_PROTOCOL_ Protocol { [param: In] [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] set; [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    [DispId(4)]
    int Port { [param: In] [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] set; [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// Takes the NET_FW_SCOPE_ values below, which limit which remote addresses the open port
    /// accepts.
    /// </summary>
    [DispId(5)]
    NET_FW_SCOPE_ Scope { [param: In] [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] set; [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    [DispId(7)]
    bool Enabled { [param: In] [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] set; [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }
  [TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_IP_PROTOCOL_")]
  public enum NET_FW_IP_PROTOCOL_
  {
    /// <summary>
    /// Values are the IP protocol numbers, 6 for TCP and 17 for UDP, passed through to COM
    /// unchanged.
    /// </summary>
    NET_FW_IP_PROTOCOL_TCP = 6,
    NET_FW_IP_PROTOCOL_UDP = 17,
    /// <summary>
    /// 256 lies outside the 0–255 range of IP protocol numbers, so it cannot clash with any real
    /// protocol.
    /// </summary>
    NET_FW_IP_PROTOCOL_ANY = 256
  }
  /// <summary>
  /// Members have implicit values 0 to 3 in declaration order, so reordering them would change what
  /// COM receives.
  /// </summary>
  [TypeIdentifier("58fbcf7c-e7a9-467c-80b3-fc65e8fcca08", "NetFwTypeLib.NET_FW_SCOPE_")]
  public enum NET_FW_SCOPE_
  {
    NET_FW_SCOPE_ALL,
    NET_FW_SCOPE_LOCAL_SUBNET,
    NET_FW_SCOPE_CUSTOM,
    NET_FW_SCOPE_MAX
  }
}
