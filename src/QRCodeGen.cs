/*
 * Turns one line of loaded data, picked by a caller string, into a set of QR code bitmaps, one per
 * section of that data. GetQRCodes loads data through a QSRC instance built over the given
 * database connection and selects the line. It then calls a series of private builders, each of
 * which reads values from that loaded state and writes a text block made of a short code in braces
 * and one "[KEY:value]" line per field. GetBitmap encodes each block with QRCoder and records any
 * failure in a shared error code, so one failed section does not stop the others. The QSRC
 * instance is the only state the builders share, and Dispose releases it.
 */
using System;
using System.Data.Common;

namespace ZalvaRia
{
    /// <summary>
    /// Owns its QSRC instance for its whole lifetime, so callers should dispose it when finished.
    /// The DbConnection it holds is only borrowed: nothing in this class disposes it.
    /// </summary>
    public class QRCodeGen : IDisposable
    {
        #region Inner Class
        /// <summary>
        /// Result of GetQRCodes: twenty bitmaps, one per section, plus an error flag. Being a
        /// struct, it is copied on assignment, but the Bitmap fields are references, so every copy
        /// shares the same images and only one holder should dispose them.
        /// </summary>
        public struct QRCodeGroup
        {
            /// <summary>
            /// A bitmap is null when its section failed to encode, or when loading failed before
            /// any section was built; otherwise it is a new image that the caller must dispose.
            /// </summary>
            public System.Drawing.Bitmap bmpIdentity;
            public System.Drawing.Bitmap bmpValveSA;
            public System.Drawing.Bitmap bmpBodySA;
            public System.Drawing.Bitmap bmpPackingMatl;
            public System.Drawing.Bitmap bmpBoltingMatl;
            public System.Drawing.Bitmap bmpTrimMatl;
            public System.Drawing.Bitmap bmpActuation;
            public System.Drawing.Bitmap bmpPositioner;
            public System.Drawing.Bitmap bmpBooster;
            public System.Drawing.Bitmap bmpTransducer;
            public System.Drawing.Bitmap bmpSwitch;
            public System.Drawing.Bitmap bmpSolenoid;
            public System.Drawing.Bitmap bmpTransfer;
            public System.Drawing.Bitmap bmpTubing;
            public System.Drawing.Bitmap bmpNotes;

            /// <summary>
            /// Service bitmaps: the header block from GenerateService(0), then one block per pair
            /// of service conditions (1-2, 3-4, 5-6 and 7-8) from parts 1 to 4.
            /// </summary>
            public System.Drawing.Bitmap bmpServiceDataHeader;
            public System.Drawing.Bitmap bmpServiceData12;
            public System.Drawing.Bitmap bmpServiceData34;
            public System.Drawing.Bitmap bmpServiceData56;
            public System.Drawing.Bitmap bmpServiceData78;

            /// <summary>
            /// 0 when every section encoded, 1 when loading failed or at least one section threw.
            /// The flag does not say which section failed; the null bitmap does.
            /// </summary>
            public int errorCode;
        }
        #endregion
        #region "Public Methods"
        /// <summary>
        /// Keeps the connection for later loads and does not open it.
        /// </summary>
        public QRCodeGen(DbConnection aoConn)
        {
            //Constructor
            conn = aoConn;
            // An open connection is closed here, so the object always starts with the connection
            // in a closed state.
            if (conn.State == System.Data.ConnectionState.Open)
                conn.Close();
            // The single QSRC instance is reused by every GetQRCodes call, and each call reloads
            // through it before any builder reads from it.
            qsrc = new QSRC(1);
        }

        /// <summary>
        /// Public half of the dispose pattern. The shared private overload does the actual release.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime that this object needs no finalization once it has been disposed
            // explicitly.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Builds every section code for the line named by szLine. LoadFile must succeed first, and
        /// LoadLine must run before any builder, because every builder reads the state those two
        /// calls set up. Example: if LoadFile returns false, the method returns a group with
        /// errorCode 1 and all twenty bitmaps null, without calling any builder. If only the
        /// positioner text fails to encode, bmpPositioner is null, errorCode is 1, and the other
        /// nineteen bitmaps are still filled.
        /// </summary>
        public QRCodeGroup GetQRCodes(string szLine)
        {
            if (!qsrc.LoadFile("",conn))
                return new QRCodeGroup { errorCode = 1 };
            // Must follow LoadFile and come before every builder below, since they all read the
            // selected line through qsrc.
            qsrc.LoadLine(szLine);
            // One generator serves all twenty sections; GetBitmap only reads from it.
            QRCoder.QRCodeGenerator qrGenerator = new QRCoder.QRCodeGenerator();
            QRCodeGroup qrCodes = new QRCodeGroup();
            // Starts at 0 and is passed by ref to each GetBitmap call. GetBitmap only ever writes
            // 1, so a single failure anywhere leaves the whole group flagged.
            qrCodes.errorCode = 0;
            qrCodes.bmpIdentity = GetBitmap(qrGenerator, GenerateIdentity(), ref qrCodes.errorCode);
            qrCodes.bmpValveSA = GetBitmap(qrGenerator, GenerateValveSA(), ref qrCodes.errorCode);
            qrCodes.bmpBodySA = GetBitmap(qrGenerator, GenerateBodySAMatls(), ref qrCodes.errorCode);
            qrCodes.bmpPackingMatl = GetBitmap(qrGenerator, GeneratePackingMatls(), ref qrCodes.errorCode);
            qrCodes.bmpBoltingMatl = GetBitmap(qrGenerator, GenerateBoltingMatls(), ref qrCodes.errorCode);
            qrCodes.bmpTrimMatl = GetBitmap(qrGenerator, GenerateTrimMatls(), ref qrCodes.errorCode);
            qrCodes.bmpActuation = GetBitmap(qrGenerator, GenerateActuation(), ref qrCodes.errorCode);
            qrCodes.bmpPositioner = GetBitmap(qrGenerator, GeneratePositioner(), ref qrCodes.errorCode);
            qrCodes.bmpBooster = GetBitmap(qrGenerator, GenerateBooster(), ref qrCodes.errorCode);
            qrCodes.bmpTransducer = GetBitmap(qrGenerator, GenerateTransducer(), ref qrCodes.errorCode);
            qrCodes.bmpSwitch = GetBitmap(qrGenerator, GenerateSwitch(), ref qrCodes.errorCode);
            qrCodes.bmpSolenoid = GetBitmap(qrGenerator, GenerateSolenoid(), ref qrCodes.errorCode);
            qrCodes.bmpTransfer = GetBitmap(qrGenerator, GenerateTransferLockup(), ref qrCodes.errorCode);
            qrCodes.bmpTubing = GetBitmap(qrGenerator, GenerateTubingAirset(), ref qrCodes.errorCode);
            // Part 0 is the header that lists labels and units. Parts 1 to 4 hold the values for
            // condition pairs 1-2, 3-4, 5-6 and 7-8, and they line up entry by entry with the
            // header.
            qrCodes.bmpServiceDataHeader = GetBitmap(qrGenerator, GenerateService(0), ref qrCodes.errorCode);
            qrCodes.bmpServiceData12 = GetBitmap(qrGenerator, GenerateService(1), ref qrCodes.errorCode);
            qrCodes.bmpServiceData34 = GetBitmap(qrGenerator, GenerateService(2), ref qrCodes.errorCode);
            qrCodes.bmpServiceData56 = GetBitmap(qrGenerator, GenerateService(3), ref qrCodes.errorCode);
            qrCodes.bmpServiceData78 = GetBitmap(qrGenerator, GenerateService(4), ref qrCodes.errorCode);
            // Notes are built last, although their field is declared before the service bitmaps;
            // each call fills its own field, so call order and field order need not match.
            qrCodes.bmpNotes = GetBitmap(qrGenerator, GenerateNotes(), ref qrCodes.errorCode);

            // The struct is returned by value, but the bitmaps inside it are the same objects
            // created above.
            return qrCodes;
        }
        #endregion
        #region "Private Methods"
        /// <summary>
        /// Encodes text as a QR code at error correction level M, which can recover about 15
        /// percent of damaged codewords, without forcing UTF-8. Any exception is swallowed,
        /// including text too long to fit in one QR symbol at this level: errorCode becomes 1 and
        /// null is returned. errorCode is never set back to 0 here, so a failure in one call stays
        /// visible to the caller after later calls succeed.
        /// </summary>
        private System.Drawing.Bitmap GetBitmap(QRCoder.QRCodeGenerator generator, string text, ref int errorCode)
        {
            System.Drawing.Bitmap bmp = null;
            try
            {
                // GetGraphic(20) draws each module as a 20 by 20 pixel square, including the
                // default four-module quiet zone. A version 10 symbol has 57 modules, plus 8 for
                // the quiet zone, giving 65 x 20 = 1300 pixels per side.
                bmp = new QRCoder.QRCode(generator.CreateQrCode(text, QRCoder.QRCodeGenerator.ECCLevel.M, false)).GetGraphic(20);
            }
            catch(Exception )
            {
                // Only ever set to 1 and never cleared, which is what makes the group flag
                // cumulative.
                errorCode = 1;
                bmp = null;
            }
            return bmp;
        }

        /// <summary>
        /// Identity block. Quote and contract fields come from qsrc.m_CO, the customer name from
        /// qsrc.m_CUSTOMER, item and tag from line parameters, and version and guli from
        /// qsrc.m_currentline.
        /// </summary>
        private string GenerateIdentity()
        {
            // Every builder follows this shape: "{" plus a block code and CRLF, then one bracketed
            // KEY:value line per field, each ending in CRLF, then a closing "}" with no trailing
            // newline.
            string result = "{ID\r\n";
            result += "  [QN:" + qsrc.m_CO.quoteno + "]\r\n";
            result += "  [CUST:" + qsrc.m_CUSTOMER.name + "]\r\n";
            result += "  [RFQN:" + qsrc.m_CO.contractno + "]\r\n";
            result += "  [RFQR:" + qsrc.m_CO.contractnorev + "]\r\n";
            result += "  [PON:" + qsrc.m_CO.custpo + "]\r\n";
            result += "  [POR:" + qsrc.m_CO.custporev + "]\r\n";
            result += "  [PRJ:" + qsrc.m_CO.char1 + "]\r\n";
            result += "  [EUSR:" + qsrc.m_CO.char2 + "]\r\n";
            result += "  [EUL:" + qsrc.m_CO.char3 + "]\r\n";
            result += "  [ITEM:" + qsrc.GetParmValue("Parameters.ItemData.sItem") + "]\r\n";
            result += "  [TAG:" + qsrc.GetParmValue("Parameters.ItemData.sValveTag") + "]\r\n";
            result += "  [VER:" + qsrc.m_currentline.configversion + "]\r\n";
            result += "  [GULI:" + qsrc.m_currentline.guli + "]\r\n";
            result += "}";
            return result;
        }

        /// <summary>
        /// Valve block. Most values use GetParmValue's three-argument form, passing an "s" path, a
        /// matching "svs" path and true. Type, line, size and trim characteristic use the
        /// single-path form instead.
        /// </summary>
        private string GenerateValveSA()
        {
            string result = "{VSA\r\n";
            // Unlike every other block, these lines carry no leading spaces, so any reader of the
            // decoded text must not depend on indentation.
            result += "[MODN:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.sModelNum", "Parameters.Sizing.ValveActuator.ValveSelection.svsModelNum", true) + "]\r\n";
            result += "[TYPE:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.sValveType") + "]\r\n";
            result += "[LINE:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.sValveGroup") + "]\r\n";
            // Size and its unit share one field, separated by a space: if the two lookups return
            // "2" and "in", the line reads [SIZE:2 in].
            result += "[SIZE:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.fValveSizeIn") + " " + qsrc.GetParmValue("Parameters.GlobalParms.sDiameterUOM") + "]\r\n";
            result += "[RTG:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.sValveRating", "Parameters.Sizing.ValveActuator.ValveSelection.svsValveRating", true) + "]\r\n";
            result += "[ENDS:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.sEndConnection", "Parameters.Sizing.ValveActuator.ValveSelection.svsEndConnection", true) + "]\r\n";
            result += "[FNSH:" + qsrc.GetParmValue("Parameters.Configuration.Valve.sOutContactFaceFinish", "Parameters.Configuration.Valve.svsOutContactFaceFinish", true) + "]\r\n";
            result += "[BNTP:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.sBonnetType", "Parameters.Sizing.ValveActuator.ValveSelection.svsBonnetType", true) + "]\r\n";
            result += "[TRTP:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.sTrimType", "Parameters.Sizing.ValveActuator.ValveSelection.svsTrimType", true) + "]\r\n";
            result += "[RTCV:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.fRatedCv", "Parameters.Sizing.ValveActuator.ValveSelection.svfRatedCv", true) + "]\r\n";
            result += "[TRCH:" + qsrc.GetParmValue("ValveSelection.sTrimCharacteristic") + "]\r\n";
            result += "[PLTP:" + qsrc.GetParmValue("Parameters.Configuration.Valve.ConstructionDetails.sPlugType", "Parameters.Configuration.Valve.ConstructionDetails.svsPlugType", true) + "]\r\n";
            result += "[STTP:" + qsrc.GetParmValue("Parameters.Configuration.Valve.ConstructionDetails.sSeatRingType", "Parameters.Configuration.Valve.ConstructionDetails.svsSeatRingType", true) + "]\r\n";
            result += "[LKG:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.sLeakageClass", "Parameters.Sizing.ValveActuator.ValveSelection.svsLeakageClass", true) + "]\r\n";
            result += "[FACT:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.sFlowDirection", "Parameters.Sizing.ValveActuator.ValveSelection.svsFlowDirection", true) + "]\r\n";
            result += "}";
            return result;
        }

        /// <summary>
        /// Body materials block. Some paths are full "Parameters." paths and others begin at a
        /// section name such as "Materials."; each is passed to GetParmValue exactly as written, so
        /// changing one form into the other changes which value is read.
        /// </summary>
        private string GenerateBodySAMatls()
        {
            string result = "{BSAM\r\n";
            result += "  [CNST:" + qsrc.GetParmValue("Parameters.Configuration.Valve.ConstructionDetails.sMaterialGroup", "Parameters.Configuration.Valve.ConstructionDetails.svsMaterialGroup", true) + "]\r\n";
            result += "  [BODY:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.sBodyMaterial", "Parameters.Sizing.ValveActuator.ValveSelection.svsBodyMaterial", true) + "]\r\n";
            result += "  [BLWS:" + qsrc.GetParmValue("Materials.sBellowsSeal", "Materials.svsBellowsSeal", true) + "]\r\n";
            result += "  [CLSR:" + qsrc.GetParmValue("Materials.sBodyClosure", "Materials.svsBodyClosure", true) + "]\r\n";
            result += "  [DRN:" + qsrc.GetParmValue("Materials.sBodyDrain", "Materials.svsBodyDrain", true) + "]\r\n";
            result += "  [FTGS:" + qsrc.GetParmValue("Materials.sBodyFittings", "Materials.svsBodyFittings", true) + "]\r\n";
            result += "  [BON:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sBonnet", "Parameters.Configuration.Materials.svsBonnet", true) + "]\r\n";
            result += "  [BNFL:" + qsrc.GetParmValue("Materials.sBonnetFlange", "Materials.svsBonnetFlange", true) + "]\r\n";
            result += "  [BNEX:" + qsrc.GetParmValue("Materials.sExtensionBonnet", "Materials.svsExtensionBonnet", true) + "]\r\n";
            result += "  [BNST:" + qsrc.GetParmValue("Materials.sExtensionBonnetStuds", "Materials.svsExtensionBonnetStuds", true) + "]\r\n";
            result += "  [BNNT:" + qsrc.GetParmValue("Materials.sExtensionBonnetNuts", "Materials.svsExtensionBonnetNuts", true) + "]\r\n";
            result += "  [BNPL:" + qsrc.GetParmValue("Materials.sExtensionBonnetPlugs", "Materials.svsExtensionBonnetPlugs", true) + "]\r\n";
            result += "}";
            return result;
        }

        /// <summary>
        /// Bolting materials block, built from paired "s"/"svs" lookups only.
        /// </summary>
        private string GenerateBoltingMatls()
        {
            string result = "{BLTM\r\n";
            result += "  [BDST:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sBodyStuds", "Parameters.Configuration.Materials.svsBodyStuds", true) + "]\r\n";
            result += "  [BDNT:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sBodyNuts", "Parameters.Configuration.Materials.svsBodyNuts", true) + "]\r\n";
            result += "  [BDGT:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sBodyGasket", "Parameters.Configuration.Materials.svsBodyGasket", true) + "]\r\n";
            result += "  [FLSC:" + qsrc.GetParmValue("Materials.sFlangeScrew", "Materials.svsFlangeScrew", true) + "]\r\n";
            result += "  [ENFL:" + qsrc.GetParmValue("Materials.sEndFlange", "Materials.svsEndFlange", true) + "]\r\n";
            result += "  [PSGT:" + qsrc.GetParmValue("Materials.sPinShaftGasket", "Materials.svsPinShaftGasket", true) + "]\r\n";
            result += "  [BNSC:" + qsrc.GetParmValue("Materials.sBonnetScrew", "Materials.svsBonnetScrew", true) + "]\r\n";
            result += "  [FLWS:" + qsrc.GetParmValue("Materials.sFlatWasher", "Materials.svsFlatWasher", true) + "]\r\n";
            result += "}";
            return result;
        }

        /// <summary>
        /// Packing materials block. The call in GetQRCodes places it in bmpPackingMatl, between the
        /// body and bolting blocks.
        /// </summary>
        private string GeneratePackingMatls()
        {
            string result = "{PKGM\r\n";
            result += "  [PKNG:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.sPacking", "Parameters.Sizing.ValveActuator.ValveSelection.svsPacking", true) + "]\r\n";
            result += "  [PFLW:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sPackingFollower", "Parameters.Configuration.Materials.svsPackingFollower", true) + "]\r\n";
            result += "  [PFLG:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sPackingFlange", "Parameters.Configuration.Materials.svsPackingFlange", true) + "]\r\n";
            result += "  [FSTD:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sPackingFlangeStuds", "Parameters.Configuration.Materials.svsPackingFlangeStuds", true) + "]\r\n";
            result += "  [FNUT:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sPackingFlangeNuts", "Parameters.Configuration.Materials.svsPackingFlangeNuts", true) + "]\r\n";
            result += "  [SPCR:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sPackingSpacer", "Parameters.Configuration.Materials.svsPackingSpacer", true) + "]\r\n";
            result += "  [ORNG:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sPackingORing", "Parameters.Configuration.Materials.svsPackingORing", true) + "]\r\n";
            result += "  [RGWS:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sPackingBoxRingW", "Parameters.Configuration.Materials.svsPackingBoxRingW", true) + "]\r\n";
            result += "  [RTRG:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sRetainingRing", "Parameters.Configuration.Materials.svsRetainingRing", true) + "]\r\n";
            result += "  [SPTB:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sSpacerTube", "Parameters.Configuration.Materials.svsSpacerTube", true) + "]\r\n";
            result += "  [SFPN:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sSafetyPlug", "Parameters.Configuration.Materials.svsSafetyPlug", true) + "]\r\n";
            result += "  [DSPR:" + qsrc.GetParmValue("Materials.sDiskSpring", "Materials.svsDiskSpring", true) + "]\r\n";
            result += "  [WSPR:" + qsrc.GetParmValue("Materials.sWiperSpring", "Materials.svsWiperSpring", true) + "]\r\n";
            result += "}";
            return result;
        }

        /// <summary>
        /// Trim materials block, the largest of the material blocks at twenty-four keys, every one
        /// a paired "s"/"svs" lookup.
        /// </summary>
        private string GenerateTrimMatls()
        {
            string result = "{TRMM\r\n";
            result += "  [STEM:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sStemShaft", "Parameters.Configuration.Materials.svsStemShaft", true) + "]\r\n";
            result += "  [PLUG:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sPlug", "Parameters.Configuration.Materials.svsPlug", true) + "]\r\n";
            result += "  [SEAT:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sSeatRing", "Parameters.Configuration.Materials.svsSeatRing", true) + "]\r\n";
            result += "  [RTCG:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sRetainer", "Parameters.Configuration.Materials.svsRetainer", true) + "]\r\n";
            result += "  [STCK:" + qsrc.GetParmValue("Materials.sStack", "Materials.svsStack", true) + "]\r\n";
            result += "  [PIN:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sPin", "Parameters.Configuration.Materials.svsPin", true) + "]\r\n";
            result += "  [SRGT:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sSeatRingGasket", "Parameters.Configuration.Materials.svsSeatRingGasket", true) + "]\r\n";
            result += "  [FCSP:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sFlatConicalSpring", "Parameters.Configuration.Materials.svsFlatConicalSpring", true) + "]\r\n";
            result += "  [GBSH:" + qsrc.GetParmValue("Parameters.Configuration.Materials.sBushing", "Parameters.Configuration.Materials.svsBushing", true) + "]\r\n";
            result += "  [SRET:" + qsrc.GetParmValue("Materials.sSealRetainer", "Materials.svsSealRetainer", true) + "]\r\n";
            result += "  [MTSL:" + qsrc.GetParmValue("Materials.sMetalSeal", "Materials.svsMetalSeal", true) + "]\r\n";
            result += "  [BLSL:" + qsrc.GetParmValue("Materials.sBalanceSeal", "Materials.svsBalanceSeal", true) + "]\r\n";
            result += "  [SSRG:" + qsrc.GetParmValue("Materials.sSeatSupportRing", "Materials.svsSeatSupportRing", true) + "]\r\n";
            result += "  [MSGT:" + qsrc.GetParmValue("Materials.sMetalSeatGasket", "Materials.svsMetalSeatGasket", true) + "]\r\n";
            result += "  [BKRG:" + qsrc.GetParmValue("Materials.sBackupRing", "Materials.svsBackupRing", true) + "]\r\n";
            result += "  [RDSL:" + qsrc.GetParmValue("Materials.sRadialSeal", "Materials.svsRadialSeal", true) + "]\r\n";
            result += "  [WVSP:" + qsrc.GetParmValue("Materials.sWaveSpring", "Materials.svsWaveSpring", true) + "]\r\n";
            result += "  [RTSC:" + qsrc.GetParmValue("Materials.sRetainerScrew", "Materials.svsRetainerScrew", true) + "]\r\n";
            result += "  [RTWS:" + qsrc.GetParmValue("Materials.sRetainerWasher", "Materials.svsRetainerWasher", true) + "]\r\n";
            result += "  [PNSH:" + qsrc.GetParmValue("Materials.sPinShaft", "Materials.svsPinShaft", true) + "]\r\n";
            result += "  [NTRM:" + qsrc.GetParmValue("Materials.sNoiseTrim", "Materials.svsNoiseTrim", true) + "]\r\n";
            result += "  [STSL:" + qsrc.GetParmValue("Materials.sStemSeal", "Materials.svsStemSeal", true) + "]\r\n";
            result += "  [BGRT:" + qsrc.GetParmValue("Materials.sBearingRetainer", "Materials.svsBearingRetainer", true) + "]\r\n";
            result += "  [SESL:" + qsrc.GetParmValue("Materials.sSeatSeal", "Materials.svsSeatSeal", true) + "]\r\n";
            result += "}";
            return result;
        }

        /// <summary>
        /// Actuation block. Shutoff pressure is the only field here that carries a unit.
        /// </summary>
        private string GenerateActuation()
        {
            string result = "{ACTN\r\n";
            result += "  [AMDL:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.Actuator.sModel", "Parameters.Sizing.ValveActuator.Actuator.svsModel", true) + "]\r\n";
            result += "  [ATYP:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.Actuator.sType", "Parameters.Sizing.ValveActuator.Actuator.svsType", true) + "]\r\n";
            result += "  [ASIZ:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.Actuator.sSize", "Parameters.Sizing.ValveActuator.Actuator.svsSize", true) + "]\r\n";
            result += "  [BRNG:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.Actuator.sSpringRange", "Parameters.Sizing.ValveActuator.Actuator.svsSpringRange", true) + "]\r\n";
            result += "  [TRVL:" + qsrc.GetParmValue("Actuator.sTravel", "Actuator.svsTravel", true) + "]\r\n";
            result += "  [AACT:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.Actuator.sAction", "Parameters.Sizing.ValveActuator.Actuator.svsAction", true) + "]\r\n";
            result += "  [FPOS:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.Actuator.sFailPosition", "Parameters.Sizing.ValveActuator.Actuator.svsFailPosition", true) + "]\r\n";
            // Joins the shutoff pressure and the global pressure unit with a space, in the same
            // way as SIZE in the valve block.
            result += "  [SHTF:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.Actuator.fShutoffDP") + " " + qsrc.GetParmValue("Parameters.GlobalParms.sPressureUOM") + "]\r\n";
            result += "  [HWHL:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.Actuator.sManualActuator") + "]\r\n";
            result += "  [MNTG:" + qsrc.GetParmValue("Parameters.Sizing.ValveActuator.Actuator.iMTGPosition") + "]\r\n";
            result += "}";
            return result;
        }

        /// <summary>
        /// Positioner block, the longest fixed block. The paired paths do not always share a suffix
        /// (sManufacturer goes with svsMfg), so each pair must be edited as written rather than
        /// derived from one name.
        /// </summary>
        private string GeneratePositioner()
        {
            string result = "{PSNR\r\n";
            // The tag is read from the item data with the single-path form, as every accessory
            // block except transfer and tubing does for its tag.
            result += "  [PTAG:" + qsrc.GetParmValue("Parameters.ItemData.sPositionerTag") + "]\r\n";
            result += "  [PTYP:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Positioner.sPositionerType", "Parameters.Configuration.Accessories.Positioner.svsPositionerType", true) + "]\r\n";
            result += "  [PMFG:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Positioner.sManufacturer", "Parameters.Configuration.Accessories.Positioner.svsMfg", true) + "]\r\n";
            result += "  [PMDL:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Positioner.sModel", "Parameters.Configuration.Accessories.Positioner.svsModel", true) + "]\r\n";
            result += "  [PMDN:" + qsrc.GetParmValue("Positioner.sModelNumber", "Positioner.svsModelNumber", true) + "]\r\n";
            result += "  [PDSP:" + qsrc.GetParmValue("Positioner.sDisplayOption", "Positioner.svsDisplayOption", true) + "]\r\n";
            result += "  [ISIG:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Positioner.sSignal", "Parameters.Configuration.Accessories.Positioner.svsSignal", true) + "]\r\n";
            result += "  [PRNG:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Positioner.sRange", "Parameters.Configuration.Accessories.Positioner.svsRange", true) + "]\r\n";
            result += "  [DLVL:" + qsrc.GetParmValue("Positioner.sDiagLevel", "Positioner.svsDiagLevel", true) + "]\r\n";
            result += "  [PNEU:" + qsrc.GetParmValue("Positioner.sPneumatics", "Positioner.svsPneumatics", true) + "]\r\n";
            result += "  [CTRL:" + qsrc.GetParmValue("Positioner.sController", "Positioner.svsController", true) + "]\r\n";
            result += "  [TXSW:" + qsrc.GetParmValue("Positioner.sPositionTransmit", "Positioner.svsPositionTransmit", true) + "]\r\n";
            result += "  [TPCL:" + qsrc.GetParmValue("Positioner.sTropicalization", "Positioner.svsTropicalization", true) + "]\r\n";
            result += "  [RMNT:" + qsrc.GetParmValue("Positioner.sRemoteMount", "Positioner.svsRemoteMount", true) + "]\r\n";
            result += "  [MNTK:" + qsrc.GetParmValue("Positioner.sMountingKit", "Positioner.svsMountingKit", true) + "]\r\n";
            result += "  [OFSH:" + qsrc.GetParmValue("Positioner.sOffShoreService", "Positioner.svsOffShoreService", true) + "]\r\n";
            result += "  [CVMT:" + qsrc.GetParmValue("Positioner.sCoverMatl", "Positioner.svsCoverMatl", true) + "]\r\n";
            result += "  [CSMT:" + qsrc.GetParmValue("Positioner.sCaseMatl", "Positioner.svsCaseMatl", true) + "]\r\n";
            result += "  [PACT:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Positioner.sAction", "Parameters.Configuration.Accessories.Positioner.svsAction", true) + "]\r\n";
            result += "  [CCHR:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Positioner.sCharacteristic", "Parameters.Configuration.Accessories.Positioner.svsCharacteristic", true) + "]\r\n";
            result += "  [PACN:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Positioner.sAirConn", "Parameters.Configuration.Accessories.Positioner.svsAirConn", true) + "]\r\n";
            result += "  [PECN:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Positioner.sElectricalConn", "Parameters.Configuration.Accessories.Positioner.svsElectricalConn", true) + "]\r\n";
            result += "  [PAST:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Positioner.sAirset", "Parameters.Configuration.Accessories.Positioner.svsAirset", true) + "]\r\n";
            result += "  [PASG:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Positioner.sAirsetGaugeType", "Parameters.Configuration.Accessories.Positioner.svsAirsetGaugeType", true) + "]\r\n";
            result += "  [PGIN:" + qsrc.GetParmValue("Positioner.sAirsetGaugeInternalsMatl", "Positioner.svsAirsetGaugeInternalsMatl", true) + "]\r\n";
            result += "  [INMT:" + qsrc.GetParmValue("Positioner.sInternalMatl", "Positioner.svsInternalMatl", true) + "]\r\n";
            result += "  [PGGS:" + qsrc.GetParmValue("Positioner.sOptionBoard", "Positioner.svsOptionBoard", true) + "]\r\n";
            result += "  [DACT:" + qsrc.GetParmValue("Positioner.sDoubleActing", "Positioner.svsDoubleActing", true) + "]\r\n";
            result += "  [LTPR:" + qsrc.GetParmValue("Positioner.sLightningProtection", "Positioner.svsLightningProtection", true) + "]\r\n";
            result += "  [EPCT:" + qsrc.GetParmValue("Positioner.sEpoxyCoating", "Positioner.svsEpoxyCoating", true) + "]\r\n";
            result += "  [FWDL:" + qsrc.GetParmValue("Positioner.sFirmwareDownload", "Positioner.svsFirmwareDownload", true) + "]\r\n";
            result += "  [TSHF:" + qsrc.GetParmValue("Positioner.sTightShutoff", "Positioner.svsTightShutoff", true) + "]\r\n";
            result += "  [PSSH:" + qsrc.GetParmValue("Positioner.sSunShade", "Positioner.svsSunShade", true) + "]\r\n";
            result += "}";
            return result;
        }

        /// <summary>
        /// Transducer block. The first seven fields use single paths; the later pairs join a full
        /// path with a short "Transducer." path whose suffix may differ, such as sAirConn with
        /// svsAirConnection.
        /// </summary>
        private string GenerateTransducer()
        {
            string result = "{TDCR\r\n";
            result += "  [TTAG:" + qsrc.GetParmValue("Parameters.ItemData.sTransducerTag") + "]\r\n";
            // Quantities in this and the other accessory blocks are inserted exactly as
            // GetParmValue returns them, with no unit.
            result += "  [TQTY:" + qsrc.GetParmValue("Transducer.iQty") + "]\r\n";
            result += "  [TMFG:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Transducer.sManufacturer") + "]\r\n";
            result += "  [TMDL:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Transducer.sModel") + "]\r\n";
            result += "  [TINS:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Transducer.sSignal") + "]\r\n";
            result += "  [TOTS:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Transducer.sOutput") + "]\r\n";
            result += "  [TRNG:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Transducer.sRange") + "]\r\n";
            result += "  [TSSH:" + qsrc.GetParmValue("Transducer.sSunShade", "Transducer.svsSunShade", true) + "]\r\n";
            result += "  [TACT:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Transducer.sAction", "Transducer.svsAction", true) + "]\r\n";
            result += "  [TACN:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Transducer.sAirConn", "Transducer.svsAirConnection", true) + "]\r\n";
            result += "  [TECN:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Transducer.sElectricalConn", "Transducer.svsElecConnection", true) + "]\r\n";
            result += "  [TMNT:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Transducer.sMounting", "Transducer.svsMount", true) + "]\r\n";
            result += "  [TAST:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Transducer.sAirset", "Transducer.svsAirset", true) + "]\r\n";
            result += "  [TASG:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Transducer.sAirsetGaugeType", "Transducer.svsAirsetGauge", true) + "]\r\n";
            result += "  [TGIN:" + qsrc.GetParmValue("Transducer.sAirsetGaugeInternalsMatl", "Transducer.svsAirsetGaugeInternalsMatl", true) + "]\r\n";
            result += "}";
            return result;
        }

        /// <summary>
        /// Booster block. Inlet accessory fields are all read from short "Booster." paths.
        /// </summary>
        private string GenerateBooster()
        {
            string result = "{BSTR\r\n";
            result += "  [BTAG:" + qsrc.GetParmValue("Parameters.ItemData.sBoosterTag") + "]\r\n";
            result += "  [BQTY:" + qsrc.GetParmValue("Booster.iQty") + "]\r\n";
            result += "  [BMFG:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Booster.sManufacturer", "Booster.svsMfg", true) + "]\r\n";
            result += "  [BMDL:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Booster.sModel", "Booster.svsModel", true) + "]\r\n";
            result += "  [BTRG:" + qsrc.GetParmValue("Booster.sTempRange", "Booster.svsTempRange", true) + "]\r\n";
            result += "  [BACN:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Booster.sAirConn", "Booster.svsAirConnection", true) + "]\r\n";
            // The maximum input and output pressures are inserted with no unit, unlike SHTF in the
            // actuation block.
            result += "  [BMIP:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Booster.fMaxInputPressure") + "]\r\n";
            result += "  [BMOP:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Booster.fMaxOutputPressure") + "]\r\n";
            result += "  [BCNS:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Booster.sConstruction", "Booster.svsConstruction", true) + "]\r\n";
            result += "  [IATP:" + qsrc.GetParmValue("Booster.sInletAccyType", "Booster.svsInletAccyType", true) + "]\r\n";
            result += "  [IAMF:" + qsrc.GetParmValue("Booster.sInletAccyMfg", "Booster.svsInletAccyMfg", true) + "]\r\n";
            result += "  [IAMD:" + qsrc.GetParmValue("Booster.sInletAccyModel", "Booster.svsInletAccyModel", true) + "]\r\n";
            result += "  [IACN:" + qsrc.GetParmValue("Booster.sInletAccyAirConn", "Booster.svsInletAccyAirConn", true) + "]\r\n";
            result += "  [IASG:" + qsrc.GetParmValue("Booster.sInletAccyAirsetGauge", "Booster.svsInletAccyAirsetGauge", true) + "]\r\n";
            result += "  [IAGI:" + qsrc.GetParmValue("Booster.sAirsetGaugeInternalsMatl", "Booster.svsAirsetGaugeInternalsMatl", true) + "]\r\n";
            result += "  [IASP:" + qsrc.GetParmValue("Booster.fInletAccyAirsetSetPress") + "]\r\n";
            result += "}";
            return result;
        }

        /// <summary>
        /// Switch block: two switch slots, each with type, indication and sensor model, followed by
        /// an optional additional switch type, model and quantity.
        /// </summary>
        private string GenerateSwitch()
        {
            string result = "{SWCH\r\n";
            result += "  [STAG:" + qsrc.GetParmValue("Parameters.ItemData.sSwitchTag") + "]\r\n";
            result += "  [SQTY:" + qsrc.GetParmValue("Switch.iQty") + "]\r\n";
            result += "  [SMFG:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Switch.sManufacturer", "Parameters.Configuration.Accessories.Switch.svsManufacturer", true) + "]\r\n";
            result += "  [SMDL:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Switch.sModel", "Parameters.Configuration.Accessories.Switch.svsModel", true) + "]\r\n";
            result += "  [SMDN:" + qsrc.GetParmValue("Switch.sModelNumber") + "]\r\n";
            result += "  [S1TP:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Switch.sSwitch1Type", "Switch.svsSwitch1Type", true) + "]\r\n";
            result += "  [S1ID:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Switch.sSwitch1Indicates", "Switch.svsSwitch1Indicate", true) + "]\r\n";
            result += "  [S1SM:" + qsrc.GetParmValue("Switch.sSwitch1SensorModel", "Switch.svsSwitch1SensorModel", true) + "]\r\n";
            result += "  [S2TP:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Switch.sSwitch2Type", "Switch.svsSwitch2Type", true) + "]\r\n";
            result += "  [S2ID:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Switch.sSwitch2Indicates", "Switch.svsSwitch2Indicate", true) + "]\r\n";
            result += "  [S2SM:" + qsrc.GetParmValue("Switch.sSwitch2SensorModel", "Switch.svsSwitch2SensorModel", true) + "]\r\n";
            result += "  [SECN:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Switch.sElectricalConn", "Switch.svsElecConnection", true) + "]\r\n";
            result += "  [SSSH:" + qsrc.GetParmValue("Switch.sSunShade", "Switch.svsSunShade", true) + "]\r\n";
            result += "  [SECL:" + qsrc.GetParmValue("Switch.sElectrical", "Switch.svsElectrical", true) + "]\r\n";
            result += "  [SENC:" + qsrc.GetParmValue("Switch.sEnclosureMatl", "Switch.svsEnclosureMatl", true) + "]\r\n";
            result += "  [ASTP:" + qsrc.GetParmValue("Switch.sAdditionalType", "Switch.svsAdditionalType", true) + "]\r\n";
            result += "  [ASMD:" + qsrc.GetParmValue("Switch.sAdditionalModel", "Switch.svsAdditionalModel", true) + "]\r\n";
            result += "  [ASQY:" + qsrc.GetParmValue("Switch.iAdditionalSwitchQty") + "]\r\n";
            result += "}";
            return result;
        }

        /// <summary>
        /// Solenoid block. The quantity comes last here, whereas the transducer, booster and switch
        /// blocks put it right after the tag.
        /// </summary>
        private string GenerateSolenoid()
        {
            string result = "{SLND\r\n";
            result += "  [SLTG:" + qsrc.GetParmValue("Parameters.ItemData.sSolenoidTag") + "]\r\n";
            result += "  [SLTP:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Solenoid.sType", "Solenoid.svsType", true) + "]\r\n";
            result += "  [SLMF:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Solenoid.sManufacturer", "Solenoid.svsMfg", true) + "]\r\n";
            result += "  [SLVT:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Solenoid.sVoltage", "Solenoid.svsVoltage", true) + "]\r\n";
            result += "  [SLBM:" + qsrc.GetParmValue("Solenoid.sBodyMatl", "Solenoid.svsBodyMatl", true) + "]\r\n";
            result += "  [SLOS:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Solenoid.sValveSize", "Solenoid.svsValveSize", true) + "]\r\n";
            result += "  [SLMD:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Solenoid.sModel", "Solenoid.svsModel", true) + "]\r\n";
            result += "  [SLEC:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Solenoid.sElecConn", "Solenoid.svsElecConnection", true) + "]\r\n";
            result += "  [SLPS:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Solenoid.sPosition", "Solenoid.svsPosition", true) + "]\r\n";
            result += "  [SLAT:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Solenoid.sAction", "Solenoid.svsAction", true) + "]\r\n";
            // Rated Cv and maximum allowable pressure are the only single-path numeric values in
            // this block, and neither has a unit appended.
            result += "  [SLCV:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Solenoid.fRatedCv") + "]\r\n";
            result += "  [SLMS:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Solenoid.fMaxAllow") + "]\r\n";
            result += "  [SLAC:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Solenoid.sAirConn", "Solenoid.svsAirConnection", true) + "]\r\n";
            result += "  [SLSS:" + qsrc.GetParmValue("Solenoid.sSunShade", "Solenoid.svsSunShade", true) + "]\r\n";
            result += "  [SLAS:" + qsrc.GetParmValue("Solenoid.sAirset", "Solenoid.svsAirset", true) + "]\r\n";
            result += "  [SLAG:" + qsrc.GetParmValue("Solenoid.sAirsetGauge", "Solenoid.svsAirsetGauge", true) + "]\r\n";
            result += "  [SLGI:" + qsrc.GetParmValue("Solenoid.sAirsetGaugeInternalsMatl", "Solenoid.svsAirsetGaugeInternalsMatl", true) + "]\r\n";
            result += "  [SLAA:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Solenoid.sAgency", "Solenoid.svsAgency", true) + "]\r\n";
            result += "  [SLAP:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Solenoid.sApproval", "Solenoid.svsApproval", true) + "]\r\n";
            result += "  [SLAD:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Solenoid.sApprovalDesc", "Solenoid.svsApprovalDesc", true) + "]\r\n";
            result += "  [SLAN:" + qsrc.GetParmValue("Parameters.Configuration.Accessories.Solenoid.sApprovalNotation", "Solenoid.svsApprovalNote", true) + "]\r\n";
            result += "  [SLER:" + qsrc.GetParmValue("Solenoid.sEnclosureRating", "Solenoid.svsEnclosureRating", true) + "]\r\n";
            result += "  [SLAQ:" + qsrc.GetParmValue("Solenoid.iQty") + "]\r\n";
            result += "}";
            return result;
        }

        /// <summary>
        /// Transfer and lockup block covering three valves and one airset. Only valve 1 and the
        /// airset carry a set pressure; valves 2 and 3 have tag, model, body material and quantity
        /// only.
        /// </summary>
        private string GenerateTransferLockup()
        {
            string result = "{TLKP\r\n";
            result += "  [TLT1:" + qsrc.GetParmValue("TransferLockup.sValve1Tag") + "]\r\n";
            result += "  [TLM1:" + qsrc.GetParmValue("TransferLockup.sValve1Model", "TransferLockup.svsValve1Model", true) + "]\r\n";
            result += "  [TLB1:" + qsrc.GetParmValue("TransferLockup.sValve1BodyMaterial", "TransferLockup.svsValve1BodyMaterial", true) + "]\r\n";
            result += "  [TLQ1:" + qsrc.GetParmValue("TransferLockup.iValve1Qty") + "]\r\n";
            result += "  [TLP1:" + qsrc.GetParmValue("TransferLockup.fValve1SetPress") + "]\r\n";
            result += "  [TLT2:" + qsrc.GetParmValue("TransferLockup.sValve2Tag") + "]\r\n";
            result += "  [TLM2:" + qsrc.GetParmValue("TransferLockup.sValve2Model", "TransferLockup.svsValve2Model", true) + "]\r\n";
            result += "  [TLB2:" + qsrc.GetParmValue("TransferLockup.sValve2BodyMaterial", "TransferLockup.svsValve2BodyMaterial", true) + "]\r\n";
            result += "  [TLQ2:" + qsrc.GetParmValue("TransferLockup.iValve2Qty") + "]\r\n";
            result += "  [TLT3:" + qsrc.GetParmValue("TransferLockup.sValve3Tag") + "]\r\n";
            result += "  [TLM3:" + qsrc.GetParmValue("TransferLockup.sValve3Model", "TransferLockup.svsValve3Model", true) + "]\r\n";
            result += "  [TLB3:" + qsrc.GetParmValue("TransferLockup.sValve3BodyMaterial", "TransferLockup.svsValve3BodyMaterial", true) + "]\r\n";
            result += "  [TLQ3:" + qsrc.GetParmValue("TransferLockup.iValve3Qty") + "]\r\n";
            result += "  [TLAT:" + qsrc.GetParmValue("TransferLockup.sAirsetTag") + "]\r\n";
            result += "  [TLAM:" + qsrc.GetParmValue("TransferLockup.sAirsetModel", "TransferLockup.svsArisetModel", true) + "]\r\n";
            result += "  [TLAQ:" + qsrc.GetParmValue("TransferLockup.iAirsetQty") + "]\r\n";
            result += "  [TLAP:" + qsrc.GetParmValue("TransferLockup.fAirsetSetPress") + "]\r\n";
            result += "}";
            return result;
        }

        /// <summary>
        /// Tubing and airset block. The airset quantity uses a single path; every other field is a
        /// pair.
        /// </summary>
        private string GenerateTubingAirset()
        {
            string result = "{TBAS\r\n";
            // Keys in this block are followed by a space after the colon, as in the service
            // blocks. A reader that splits at the first colon will therefore see a leading space
            // in these values, unlike in the other accessory blocks.
            result += "  [TAAS: " + qsrc.GetParmValue("Parameters.Configuration.Accessories.Airset.sAirset", "Airset.svsAirset", true) + "]\r\n";
            result += "  [TAAG: " + qsrc.GetParmValue("Parameters.Configuration.Accessories.Airset.sAirsetGaugeType", "Airset.svsAirsetGaugeType", true) + "]\r\n";
            result += "  [TAGI: " + qsrc.GetParmValue("Airset.sAirsetGaugeInternalsMatl", "Airset.svsAirsetGaugeInternalsMatl", true) + "]\r\n";
            result += "  [TAAQ: " + qsrc.GetParmValue("Airset.iQty") + "]\r\n";
            result += "  [TATM: " + qsrc.GetParmValue("Parameters.Configuration.Accessories.Tubing.sTubingMaterial", "Tubing.svsTubingMatl", true) + "]\r\n";
            result += "  [TATS: " + qsrc.GetParmValue("Parameters.Configuration.Accessories.Tubing.sFittingSize", "Tubing.svsFittingSize", true) + "]\r\n";
            result += "  [TAFT: " + qsrc.GetParmValue("Parameters.Configuration.Accessories.Tubing.sFittingType", "Tubing.svsFittingTypeMatl", true) + "]\r\n";
            result += "  [TASC: " + qsrc.GetParmValue("Parameters.Configuration.Accessories.Tubing.sGaugeScales", "Tubing.svsGaugeScale", true) + "]\r\n";
            result += "}";
            return result;
        }

        /// <summary>
        /// Builds one service block. Part 0 lists, for each non-blank label among Label1 to
        /// Label35, its text and its unit. Parts 1 to 4 list, for the same labels in the same
        /// order, the values of two service conditions. Both branches skip blank labels with the
        /// same test and count nextGroup from 1, so R k in the header and D k in every data block
        /// describe the same label. Parts outside 0 to 4 are not rejected: part 5 would read
        /// conditions 9 and 10.
        /// </summary>
        private string GenerateService(int serviceDataPart)
        {
            string result = "";
            if (serviceDataPart == 0)
            {
                result = "{SVCH\r\n";
                // GetParmValueI returns the fluid type as an int. Codes 1 to 4 map to the names
                // below; any other value leaves the label text empty and also gives label 2 no
                // unit.
                int iFluidType = qsrc.GetParmValueI("Parameters.Sizing.ServiceData.ServiceConditions.iFluidType");
                string szFluidType = "";
                switch (iFluidType)
                {
                    case 1: szFluidType = "Liquid"; break;
                    case 2: szFluidType = "Gas"; break;
                    case 3: szFluidType = "Steam"; break;
                    case 4: szFluidType = "Two-phase"; break;
                }
                result += "  [LABL: " + szFluidType + "]\r\n";
                // Counts only the labels that are emitted, so R numbers stay consecutive even when
                // labels are skipped.
                int nextGroup = 1;
                // Scans the 35 label slots in order; the data branch scans the same range, which
                // keeps the two in step.
                for (int testLabel = 1; testLabel <= 35; testLabel++)
                {
                    string testValue = qsrc.GetParmValue("Parameters.Sizing.ServiceData.ServiceConditions.Labels.Label" + testLabel);
                    // A label that is empty or only whitespace is skipped without using a group
                    // number. For example, with Label1 blank and Label2 and Label3 set, Label2
                    // becomes R1 and Label3 becomes R2.
                    if (string.IsNullOrEmpty(testValue.Trim()))
                        continue;
                    // The label text and its unit share one bracket, separated by ";", giving
                    // "[Rn: label;unit]".
                    result += "  [R" + nextGroup + ": " + testValue + ";";
                    switch (testLabel)
                    {
                        // Label 1 always takes the two-phase flow unit, whatever the fluid type.
                        case 1: result += qsrc.GetParmValue("Parameters.GlobalParms.sTwoPhaseFlowUOM"); break;
                        // Label 2 takes its flow unit from the fluid type: the liquid unit for 1,
                        // the steam unit for 3, and the gas unit for both 2 and 4. Any other type
                        // appends nothing, leaving "[Rn: label;]".
                        case 2:
                            switch (iFluidType)
                            {
                                case 1: result += qsrc.GetParmValue("Parameters.GlobalParms.sLiquidFlowUOM"); break;
                                case 3: result += qsrc.GetParmValue("Parameters.GlobalParms.sSteamFlowUOM"); break;
                                case 2:
                                case 4: result += qsrc.GetParmValue("Parameters.GlobalParms.sGasFlowUOM"); break;
                            }
                            break;
                        default:
                            // Labels 3 to 35 each have their own unit parameter, sUOM3 to sUOM35,
                            // chosen by number.
                            result += qsrc.GetParmValue("Parameters.Sizing.ServiceData.ServiceConditions.UOMs.sUOM" + testLabel);
                            break;
                    }
                    // Closes the bracket for every emitted label, including the case where no unit
                    // was appended.
                    result += "]\r\n";
                    nextGroup++;
                }
                result += "}";
            }
            else
            {
                // Maps part p to the condition pair 2p-1 and 2p: part 1 gives 1 and 2, and part 4
                // gives 7 and 8.
                int begin = serviceDataPart * 2 - 1;
                int end = serviceDataPart * 2;
                // The block code joins both numbers, so part 2 opens with "{SV34".
                result = "{SV" + begin + end + "\r\n";
                // The caption line quotes each condition's caption in single quotes, separated by
                // ";", in begin-then-end order.
                result += "  [LABL: '" + qsrc.GetParmValue("Parameters.Sizing.ServiceData.ServiceConditions.Labels.Caption" + begin) + "';'" + qsrc.GetParmValue("Parameters.Sizing.ServiceData.ServiceConditions.Labels.Caption" + end) + "']\r\n";
                int nextGroup = 1;
                for (int testLabel = 1; testLabel <= 35; testLabel++)
                {
                    string testValue = qsrc.GetParmValue("Parameters.Sizing.ServiceData.ServiceConditions.Labels.Label" + testLabel);
                    if (string.IsNullOrEmpty(testValue.Trim()))
                        continue;
                    // Labels 1 to 31 read the row with the same number, but labels 32 to 35 read
                    // rows 37 to 40, so rows 32 to 36 are never read. For example, label 33 reads
                    // fRow38.
                    int testLabelRow = testLabel;
                    if (testLabelRow >= 32)
                        testLabelRow += 5;
                    // Each D entry holds the begin condition's value, then ";", then the end
                    // condition's value for the same row.
                    result += "  [D" + nextGroup + ": " + qsrc.GetParmValue("Parameters.Sizing.ServiceData.ServiceConditions.Condition" + begin + ".fRow" + testLabelRow) + ";" + qsrc.GetParmValue("Parameters.Sizing.ServiceData.ServiceConditions.Condition" + end + ".fRow" + testLabelRow) + "]\r\n";
                    nextGroup++;
                }
                result += "}";
            }

            return result;
        }
        /// <summary>
        /// Notes block: one unbracketed line per entry in qsrc.m_ItemNotes, in collection order.
        /// With no notes, the block is only the opening line and the closing brace. This is the one
        /// block whose length grows with the data, so whether it fits in one QR symbol depends on
        /// how many notes there are and how long they are.
        /// </summary>
        private string GenerateNotes()
        {
            string result = "{NOTE\r\n";
            foreach (QSRC.typeNote currentNote in qsrc.m_ItemNotes)
            {
                // Each note is written as "reference:subject - text" followed by CRLF, so the last
                // note's CRLF comes right before the closing brace.
                result += currentNote.szNoteReference + ":" + currentNote.szNoteSubject + " - " + currentNote.szNoteText + "\r\n";
            }
            result += "}";
            return result;
        }
        #endregion
        #region "Private"
        /// <summary>
        /// Borrowed connection, passed to qsrc.LoadFile on every GetQRCodes call. After the
        /// constructor it is neither closed nor disposed by this class.
        /// </summary>
        private DbConnection conn = null;
        /// <summary>
        /// Created in the constructor, read by every builder, and released only in Dispose(bool).
        /// </summary>
        private QSRC qsrc;
        /// <summary>
        /// Makes Dispose safe to call more than once: after the first call, later calls do nothing.
        /// </summary>
        private bool bDisposed = false;

        /// <summary>
        /// Only the disposing path, which Dispose() always takes, releases qsrc. The flag is set in
        /// either case, so qsrc is disposed at most once.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!bDisposed)
            {
                if (disposing)
                {
                    //Dispose managed resources
                    qsrc.Dispose();
                }

                // Set after the release so that a second Dispose call skips qsrc.Dispose entirely.
                bDisposed = true;
            }
        }
        #endregion
    }
}
