/*
 * Describes a billable service with codes, a tariff, a reference, a standard amount and
 * obligatory, lateral and deactivated flags. Texts, prices, invoice positions and block positions
 * are read-only sequences, and only texts and prices have Add and Remove methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Belvinix.Common.Enumerations;

namespace Belvinix.Common.Interfaces.Entities
{
  public interface IService : IEntity, INotifyPropertyChanged
  {
    int? Type { get; set; }
    string Code { get; set; }
    int? CodeType { get; set; }
    string Reference { get; set; }
    bool IsLateral { get; set; }
    string Tariff { get; set; }
    decimal StandardAmount { get; set; }
    bool IsObligatory { get; set; }
    bool IsDeactivated { get; set; }

    /// <summary>
    /// Purpose is a nullable integer code and PurposeType a settable ServicePurpose, so both can be
    /// assigned independently.
    /// </summary>
    int? Purpose { get; set; }
    ServicePurpose PurposeType { get; set; }

    IEnumerable<IServiceText> ServiceTexts { get; }
    IEnumerable<IServicePrice> ServicePrices { get; }

    IEnumerable<IInvoicePosition> InvoicePositions { get; }
    IEnumerable<IInvoiceBlockPosition> InvoiceBlockPositions { get; }

    /// <summary>
    /// ServiceType and Text are get-only; implementations supply them.
    /// </summary>
    ServiceType ServiceType { get; }
    string Text { get; }

    void AddPrice(IServicePrice price);
    void RemovePrice(IServicePrice price);

    void AddText(IServiceText text);
    void RemoveText(IServiceText text);

    /// <summary>
    /// Produces an invoice position from this service; the returned IInvoicePosition carries its
    /// own Service, price and amount fields.
    /// </summary>
    IInvoicePosition ToInvoicePosition();
  }
}
