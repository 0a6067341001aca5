/*
 * Defines two XML message shapes, an inbound advice and an outbound advice, as classes that
 * XmlSerializer reads and writes through the element names in their attributes, plus two classes
 * of string fields, CXMLInbound and CXMLOutbound, that hold the same data flattened. In the
 * serializer classes, header values sit on the root type, and nested types carry items, addresses,
 * the carrier and serials. The flat classes keep every value as text next to an int ID, so any
 * conversion between the two shapes must parse dates, integers and decimals itself.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxroZa
{


    /// <summary>
    /// One instance holds the inbound header values and the values of a single item together, so an
    /// advice with several items needs several instances that repeat the header.
    /// </summary>
    public class CXMLInbound
    {
        public int ID;
        public string xml_id;
        public string xml_inbound_type;
        public string xml_advice_date;
        public string xml_expected_date;
        public string xml_site_id;
        public string xml_message_sender_party;
        public string xml_message_recipient_party;
        public string xml_vendor_party;
        public string xml_product_recipient_party;
        public string xml_item_id;
        public string xml_product_id;
        public string xml_quantity;
        public string xml_purchase_order_id;
        public string xml_purchase_order_item_id;
        /// <summary>
        /// A single string stands for what InboundAdvice holds as a list of Serials, so more than
        /// one serial has to share this one field.
        /// </summary>
        public string xml_serials;
    }

    /// <summary>
    /// Header, ship-to and bill-to address, carrier and one item are all flattened into plain
    /// string fields; each address field maps to the matching AddressOut member of ShipTo or
    /// BillTo.
    /// </summary>
    public class CXMLOutbound
    {
        public int ID;
        public string xml_id;
        public string xml_outbound_type;
        public string xml_expected_date;
        public string xml_message_sender_party;
        public string xml_message_recipient_party;
        public string xml_vendor_party;
        
        public string xml_comment;
        public string xml_ship_from;
        public string xml_ship_to_name_1;
        public string xml_ship_to_name_2;
        public string xml_ship_to_name_3;
        public string xml_ship_to_adress_1;
        public string xml_ship_to_adress_2;
        public string xml_ship_to_postal_code;
        public string xml_ship_to_region_code;
        public string xml_ship_to_city;
        public string xml_ship_to_country;
        public string xml_ship_to_phone;
        public string xml_ship_to_email;
        public string xml_bill_to_name_1;
        public string xml_bill_to_name_2;
        public string xml_bill_to_name_3;
        public string xml_bill_to_adress_1;
        public string xml_bill_to_adress_2;
        public string xml_bill_to_postal_code;
        public string xml_bill_to_region_code;
        public string xml_bill_to_city;
        public string xml_bill_to_country;
        public string xml_bill_to_phone;
        public string xml_bill_to_email;
        public string xml_carrier_id;
        public string xml_carrier_service;
        public string xml_item_id;
        public string xml_item_product_id;
        public string xml_item_quantity;
    }

    /// <summary>
    /// XmlRoot names the document element, and XmlSerializer compares element names
    /// case-sensitively, so only upper-case tags like these bind.
    /// </summary>
    [XmlRoot("INBOUNDADVICE")]
    public class InboundAdvice
    {
        [XmlElement("ID")]
        public string ID { get; set; }

        [XmlElement("INBOUNDTYPE")]
        public string InboundType { get; set; }

        /// <summary>
        /// Parsed as an xs:dateTime value; text in any other format makes deserialization throw,
        /// and an absent element leaves DateTime.MinValue.
        /// </summary>
        [XmlElement("ADVICEDATE")]
        public DateTime AdviceDate { get; set; }

        [XmlElement("EXPECTEDDATE")]
        public DateTime ExpectedDate { get; set; }

        [XmlElement("SITEID")]
        public string SiteID { get; set; }

        [XmlElement("MESSAGESENDERPARTY")]
        public string MessageSenderParty { get; set; }

        [XmlElement("MESSAGERECIPIENTPARTY")]
        public string MessageRecipientParty { get; set; }

        [XmlElement("VENDORPARTY")]
        public string VendorParty { get; set; }

        [XmlElement("PRODUCTRECIPIENTPARTY")]
        public string ProductRecipientParty { get; set; }

        /// <summary>
        /// XmlElement on a list means each ITEM appears as a repeated child directly under
        /// INBOUNDADVICE, with no wrapping collection element.
        /// </summary>
        [XmlElement("ITEM")]
        public List<Item> Items { get; set; }
    }

    public class Item
    {
        [XmlElement("ITEMID")]
        public int ItemID { get; set; }

        [XmlElement("PRODUCTID")]
        public string ProductID { get; set; }

        /// <summary>
        /// Decimal keeps fractional quantities such as 2.5 exactly; non-numeric text throws while
        /// reading.
        /// </summary>
        [XmlElement("QUANTITY")]
        public decimal Quantity { get; set; }

        [XmlElement("PURCHASEORDERID")]
        public int PurchaseOrderID { get; set; }

        [XmlElement("PURCHASEORDERITEMID")]
        public int PurchaseOrderItemID { get; set; }

        /// <summary>
        /// Each SERIALS element becomes one Serials object, so several serials are written as
        /// several SERIALS elements, each holding one SERIAL.
        /// </summary>
        [XmlElement("SERIALS")]
        public List<Serials> Serials { get; set; }
    }

    public class Serials
    {
        [XmlElement("SERIAL")]
        public string Serial { get; set; }
    }


    [XmlRoot("OUTBOUNDADVICE")]
    public class OutboundAdvice
    {
        [XmlElement("ID")]
        public string ID { get; set; }

        [XmlElement("OUTBOUNDTYPE")]
        public string OutboundType { get; set; }

        [XmlElement("EXPECTEDDATE")]
        public DateTime ExpectedDate { get; set; }

        [XmlElement("MESSAGESENDERPARTY")]
        public string MessageSenderParty { get; set; }

        [XmlElement("MESSAGERECIPIENTPARTY")]
        public string MessageRecipientParty { get; set; }

        [XmlElement("VENDORPARTY")]
        public string VendorParty { get; set; }

        [XmlElement("COMMENT")]
        public string Comment { get; set; }

        [XmlElement("SHIPFROM")]
        public string ShipFrom { get; set; }

        /// <summary>
        /// SHIPTO and BILLTO share the AddressOut type, so both carry the same child element names.
        /// </summary>
        [XmlElement("SHIPTO")]
        public AddressOut ShipTo { get; set; }

        [XmlElement("BILLTO")]
        public AddressOut BillTo { get; set; }

        [XmlElement("CARRIER")]
        public Carrier Carrier { get; set; }

        /// <summary>
        /// ItemOut carries no purchase order or serial fields, unlike the inbound Item.
        /// </summary>
        [XmlElement("ITEM")]
        public List<ItemOut> Items { get; set; }
    }

    public class AddressOut
    {
        [XmlElement("NAME1")]
        public string Name1 { get; set; }

        [XmlElement("NAME2")]
        public string Name2 { get; set; }

        [XmlElement("NAME3")]
        public string Name3 { get; set; }

        [XmlElement("ADDRESS1")]
        public string Address1 { get; set; }

        [XmlElement("ADDRESS2")]
        public string Address2 { get; set; }

        [XmlElement("POSTALCODE")]
        public string PostalCode { get; set; }

        [XmlElement("REGIONCODE")]
        public string RegionCode { get; set; }

        [XmlElement("CITY")]
        public string City { get; set; }

        [XmlElement("COUNTRY")]
        public string Country { get; set; }

        [XmlElement("PHONE")]
        public string Phone { get; set; }

        [XmlElement("EMAIL")]
        public string Email { get; set; }
    }

    public class Carrier
    {
        [XmlElement("ID")]
        public string ID { get; set; }

        [XmlElement("SERVICE")]
        public string Service { get; set; }
    }

    public class ItemOut
    {
        [XmlElement("ITEMID")]
        public int ItemID { get; set; }

        [XmlElement("PRODUCTID")]
        public string ProductID { get; set; }

        [XmlElement("QUANTITY")]
        public decimal Quantity { get; set; }
    }

}
