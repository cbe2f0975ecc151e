/*
 * Defines the categories of PSM messages and a message contract with log level, category,
 * timestamp and origin strings for agent, site and machine; the generic form adds a typed payload.
 */
using System;
using System.Xml.Serialization;
using Common.Enums;

namespace Belvinix.Common.Interfaces.Psm
{
  public enum PsmCategory
  {
    LiveData,
    Mpc,
    AccoutingServer,
    AutoFile,
    BelvinixServer,
    BelvinixClient
  }

  public interface IPsmMessage
  {
    /// <summary>
    /// Fully qualified, since the Belvinix namespace also starts with Common.
    /// </summary>
    global::Common.Enums.LogLevel LogLevel { get; }
    PsmCategory Category { get; }
    DateTime TimeStamp { get; }
    string Agent { get; }
    string Site { get; }
    string Machine { get; }
  }
  /// <summary>
  /// TPayload is covariant, so for reference-type payloads a message with a derived payload can be
  /// used where one with a base payload is expected.
  /// </summary>
  public interface IPsmMessage<out TPayload> : IPsmMessage
  {
    TPayload Payload { get; }
  }
}
