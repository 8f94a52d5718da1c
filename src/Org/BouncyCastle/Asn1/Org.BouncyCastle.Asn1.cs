/*
 * Declares the ASN.1 parser and conversion interfaces; each parser extends IAsn1Convertible, so
 * any parser can be turned into a full Asn1Object through ToAsn1Object. Sequence, set and
 * application-specific parsers yield their next element through ReadObject, the tagged-object
 * parser exposes its tag number and hands back an inner parser, and the octet-string parser
 * exposes its contents as a stream.
 */
using System.IO;

using Org.BouncyCastle.Asn1.Ber;
using Org.BouncyCastle.Asn1.Utilities;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.Utilities.Collections;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Utilities.IO;

using Org.BouncyCastle.Utilities.Encoders;

namespace Org.BouncyCastle.Asn1
{
    public interface Asn1SequenceParser
        : IAsn1Convertible
    {
        IAsn1Convertible ReadObject();
    }

    public interface Asn1SetParser
        : IAsn1Convertible
    {
        IAsn1Convertible ReadObject();
    }

    public interface Asn1TaggedObjectParser
        : IAsn1Convertible
    {
        int TagNo { get; }
        IAsn1Convertible GetObjectParser(int tag, bool isExplicit);
    }

    public interface IAsn1Convertible
    {
        /**
             * Return the ASN.1 primitive representation of the implementing type.
             *
             * @return an Asn1Object
             */
        Asn1Object ToAsn1Object();
    }

    public interface IAsn1String
    {
        string GetString();
    }

    public interface Asn1OctetStringParser
        : IAsn1Convertible
    {
        Stream GetOctetStream();
    }

    public interface IAsn1ApplicationSpecificParser : IAsn1Convertible
    {
        IAsn1Convertible ReadObject();
    }
}
