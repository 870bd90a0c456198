#pragma warning disable 1591

namespace Reporting.CartaPorte {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/XMLSchema.xsd")]
    public class AddendasMGW10010MGW10008CFDCARTAPORTE {
        
        public string vIAENTRADASALIDAField;
        
        public string vIAENTRADASALIDADESCField;
        
        public string tRANSPORTEINTERNACIONALField;
        
        public string eNTRADASALIDAMERCANCIAField;
        
        public string tOTALDISTRECField;
        
        public string pROPIETARIORFCField;
        
        public string pROPIETARIONOMBREField;
        
        public string pROPIETARIOIDTRIBUTARIOField;
        
        public string pROPIETARIORESIDENCIAFISCALField;
        
        public string pROPIETARIORESIDENCIAFISCALDESCField;
        
        public string dOMICILIOPROPIETARIOCALLEField;
        
        public string dOMICILIOPROPIETARIONUMEROEXTField;
        
        public string dOMICILIOPROPIETARIONUMEROINTField;
        
        public string dOMICILIOPROPIETARIOCOLONIAField;
        
        public string dOMICILIOPROPIETARIOLOCALIDADField;
        
        public string dOMICILIOPROPIETARIOREFERENCIAField;
        
        public string dOMICILIOPROPIETARIOMUNICIPIOField;
        
        public string dOMICILIOPROPIETARIOESTADOField;
        
        public string dOMICILIOPROPIETARIOPAISField;
        
        public string dOMICILIOPROPIETARIOPAISDESCField;
        
        public string dOMICILIOPROPIETARIOCODIGOPOSTALField;
        
        public string aRRENDATARIORFCField;
        
        public string aRRENDATARIONOMBREField;
        
        public string aRRENDATARIOIDTRIBUTARIOField;
        
        public string aRRENDATARIORESIDENCIAFISCALField;
        
        public string aRRENDATARIORESIDENCIAFISCALDESCField;
        
        public string dOMICILIOARRENDATARIOCALLEField;
        
        public string dOMICILIOARRENDATARIONUMEROEXTField;
        
        public string dOMICILIOARRENDATARIONUMEROINTField;
        
        public string dOMICILIOARRENDATARIOCOLONIAField;
        
        public string dOMICILIOARRENDATARIOLOCALIDADField;
        
        public string dOMICILIOARRENDATARIOREFERENCIAField;
        
        public string dOMICILIOARRENDATARIOMUNICIPIOField;
        
        public string dOMICILIOARRENDATARIOESTADOField;
        
        public string dOMICILIOARRENDATARIOPAISField;
        
        public string dOMICILIOARRENDATARIOPAISDESCField;
        
        public string dOMICILIOARRENDATARIOCODIGOPOSTALField;
        
        public string nOTIFICADORFCField;
        
        public string nOTIFICADONOMBREField;
        
        public string nOTIFICADOIDTRIBUTARIOField;
        
        public string nOTIFICADORESIDENCIAFISCALField;
        
        public string nOTIFICADORESIDENCIAFISCALDESCField;
        
        public string dOMICILIONOTIFICADOCALLEField;
        
        public string dOMICILIONOTIFICADONUMEROEXTField;
        
        public string dOMICILIONOTIFICADONUMEROINTField;
        
        public string dOMICILIONOTIFICADOCOLONIAField;
        
        public string dOMICILIONOTIFICADOLOCALIDADField;
        
        public string dOMICILIONOTIFICADOREFERENCIAField;
        
        public string dOMICILIONOTIFICADOMUNICIPIOField;
        
        public string dOMICILIONOTIFICADOESTADOField;
        
        public string dOMICILIONOTIFICADOPAISField;
        
        public string dOMICILIONOTIFICADOPAISDESCField;
        
        public string dOMICILIONOTIFICADOCODIGOPOSTALField;

        public string iDORIGENField;
        
        public string rFCREMITENTEField;
        
        public string nOMBREREMITENTEField;
        
        public string iDTRIBUTARIOREMITENTEField;
        
        public string fECHAHORASALIDAField;
        
        public string dOMICILIOORIGENCALLEField;
        
        public string dOMICILIOORIGENNOEXTERIORField;
        
        public string dOMICILIOORIGENNOINTERIORField;
        
        public string dOMICILIOORIGENCOLONIAField;
        
        public string dOMICILIOORIGENLOCALIDADField;
        
        public string dOMICILIOORIGENREFERENCIAField;
        
        public string dOMICILIOORIGENMUNICIPIOField;
        
        public string dOMICILIOORIGENESTADOField;
        
        public string dOMICILIOORIGENPAISField;
        
        public string rESIDENCIAFISCALORIGENField;
        
        public string rESIDENCIAFISCALORIGENDESCField;
        
        public string dOMICILIOORIGENCODIGOPOSTALField;
        
        public string iDDESTINOField;
        
        public string rFCDESTINATARIOField;
        
        public string nOMBREDESTINATARIOField;
        
        public string iDTRIBUTARIODESTINATARIOField;
        
        public string rESIDENCIAFISCALDESTINATARIOField;
        
        public string rESIDENCIAFISCALDESTINATARIODESCField;
        
        public string fECHAHORALLEGADAField;
        
        public string dOMICILIODESTINOCALLEField;
        
        public string dOMICILIODESTINONUMEROEXTField;
        
        public string dOMICILIODESTINONUMEROINTField;
        
        public string dOMICILIODESTINOCOLONIAField;
        
        public string dOMICILIODESTINOLOCALIDADField;
        
        public string dOMICILIODESTINOREFERENCIAField;
        
        public string dOMICILIODESTINOMUNICIPIOField;
        
        public string dOMICILIODESTINOESTADOField;
        
        public string dOMICILIODESTINOCODIGOPOSTALField;
        
        public string dOMICILIODESTINOPAISField;
        
        public string oPERADORRFCField;
        
        public string oPERADORLICENCIAField;
        
        public string oPERADORNOMBREField;
        
        public string oPERADORIDTRIBUTARIOField;
        
        public string oPERADORRESIDENCIAFISCALField;
        
        public string oPERADORRESIDENCIAFISCALDESCField;

        public string dOMICILIOOPERADORCALLEField;

        public string dOMICILIOOPERADORNUMEROEXTField;

        public string dOMICILIOOPERADORNUMEROINTField;

        public string dOMICILIOOPERADORCOLONIAField;

        public string dOMICILIOOPERADORLOCALIDADField;

        public string dOMICILIOOPERADORREFERENCIAField;

        public string dOMICILIOOPERADORMUNICIPIOField;

        public string dOMICILIOOPERADORESTADOField;

        public string dOMICILIOOPERADORPAISField;

        public string dOMICILIOOPERADORPAISDESCField;

        public string dOMICILIOOPERADORCODIGOPOSTALField;

        public string mERCANCIASCVESBIENESTRANSPORTADOSField;

        public string mERCANCIASCVESBIENESTRANSPORTADOSDESCField;

        public string mERCANCIASCVESTCCField;

        public string mERCANCIASCVESTCCDESCField;

        public string mERCANCIASDESCRIPCIONField;

        public string mERCANCIASCANTIDADField;

        public string mERCANCIASCLAVEUNIDADField;

        public string mERCANCIASCLAVEUNIDADDESCField;

        public string mERCANCIASDESCRIPCIONUNIDADField;

        public string mERCANCIASDIMENSIONESField;

        public string mERCANCIASMATERIALPELIGROSOField;

        public string mERCANCIASCVEMATERIALPELIGROSOField;

        public string mERCANCIASCVEMATERIALPELIGROSODESCField;

        public string mERCANCIASEMBALAJEField;

        public string mERCANCIASEMBALAJEDESCField;

        public string mERCANCIASPESOField;

        public string mERCANCIASVALORField;

        public string mERCANCIASMONEDAField;

        public string mERCANCIASMONEDADESCField;

        public string mERCANCIASFRACCIONARANCELARIAField;

        public string mERCANCIASUUIDCOMERCIOEXTERIORField;

        public string aUTOTRANSPORTEPERMISOSCTField;
        
        public string aUTOTRANSPORTEPERMISOSCTDESCField;
        
        public string aUTOTRANSPORTENUMEROPOLIZASEGUROField;
        
        public string aUTOTRANSPORTENUMEROPERMISOSCTField;
        
        public string aUTOTRANSPORTENOMBREASEGURADORAField;
        
        public string aUTOTRANSPORTECONFIGURACIONVEHICULARField;
        
        public string aUTOTRANSPORTECONFIGURACIONVEHICULARDESCField;
        
        public string aUTOTRANSPORTEPLACASTRANSPORTEField;
        
        public string aUTOTRANSPORTEMODELOTRANSPORTEField;
        
        public string aUTOTRANSPORTETIPOREMOLQUEField;
        
        public string aUTOTRANSPORTETIPOREMOLQUEDESCField;
        
        public string aUTOTRANSPORTEPLACAREMOLQUEField;
        
        public string pAISORIGENDESTINOField;
        
        public string tIPOUBICACIONField;
        
        public string rFCREMITENTEDESTINATARIOField;
        
        public string nOMBREREMITENTEDESTINATARIOField;
        
        public string nUMREGIDTRIBField;
        
        public string rESIDENCIAFISCALField;
        
        public string fECHAHORASALIDALLEGADAField;
        
        public string cALLEField;
        
        public string nUMEROEXTERIORField;
        
        public string nUMEROINTERIORField;
        
        public string cOLONIAField;
        
        public string lOCALIDADField;
        
        public string rEFERENCIAField;
        
        public string mUNICIPIOField;
        
        public string eSTADOField;
        
        public string pAISField;
        
        public string cODIGOPOSTALField;
        
        public string aUTOTRANSPORTEASEGURARESPCIVILField;
        
        public string aUTOTRANSPORTEPOLIZARESPCIVILField;
        
        public string aUTOTRANSPORTEASEGURAMEDAMBIENTEField;
        
        public string aUTOTRANSPORTEPOLIZAMEDAMBIENTEField;
        
        public string aUTOTRANSPORTEASEGURACARGAField;
        
        public string aUTOTRANSPORTEPOLIZACARGAField;
        
        public string aUTOTRANSPORTEPRIMASEGUROField;
        
        public string mERCANCIASPESOBRUTOTOTALField;
        
        public string mERCANCIASUNIDADPESOField;
        
        public string mERCANCIASNUMTOTALMERCANCIASField;
        
        public string mERCANCIASPEDIMENTOSField;
        
        public string mERCANCIASNUMEROGUIAIDENTIFICACIONField;
        
        public string mERCANCIASDESCRIPGUIAIDENTIFICACIONField;
        
        public string mERCANCIASPESOGUIAIDENTIFICACIONField;
        
        public string fIGURATRANSPORTETIPOFIGURAField;
        
        public string fIGURATRANSPORTERFCFIGURAField;
        
        public string fIGURATRANSPORTENUMLICENCIAField;
        
        public string fIGURATRANSPORTENOMBREFIGURAField;
        
        public string fIGURATRANSPORTENUMREGIDTRIBFIGURAField;
        
        public string fIGURATRANSPORTERESIDENCIAFISCALFIGURAField;
        
        public string fIGURATRANSPORTEPARTETRANSPORTEField;
        
        public string fIGURATRANSPORTEPARTETRANSPORTEDESCField;
        
        public string fIGURATRANSPORTECALLEField;
        
        public string fIGURATRANSPORTENUMEROEXTERIORField;
        
        public string fIGURATRANSPORTENUMEROINTERIORField;
        
        public string fIGURATRANSPORTECOLONIAField;
        
        public string fIGURATRANSPORTELOCALIDADField;
        
        public string fIGURATRANSPORTEREFERENCIAField;
        
        public string fIGURATRANSPORTEMUNICIPIOField;
        
        public string fIGURATRANSPORTEESTADOField;
        
        public string fIGURATRANSPORTEPAISField;
        
        public string fIGURATRANSPORTECODIGOPOSTALField;
        
        public string rESIDENCIAFISCALDESCField;
        
        public string tRANSPORTEMARITIMOPERMISOSCTField;
        
        public string tRANSPORTEMARITIMOPERMISOSCTDESCField;
        
        public string tRANSPORTEMARITIMONUMPERMISOSCTField;
        
        public string tRANSPORTEMARITIMOTIPOEMBARCACIONField;
        
        public string tRANSPORTEMARITIMOTIPOEMBARCACIONDESCField;
        
        public string tRANSPORTEMARITIMOMATRICULAField;
        
        public string tRANSPORTEMARITIMONUMEROOMIField;
        
        public string tRANSPORTEMARITIMONACIONALIDADEMBARCField;
        
        public string tRANSPORTEMARITIMONACIONALIDADEMBARCDESCField;
        
        public string tRANSPORTEMARITIMOUNIDADESARQBRUTOField;
        
        public string tRANSPORTEMARITIMOTIPOCARGAField;
        
        public string tRANSPORTEMARITIMOTIPOCARGADESCField;
        
        public string tRANSPORTEMARITIMONUMCERTITCField;
        
        public string tRANSPORTEMARITIMONOMBREAGENTENAVIEROField;
        
        public string tRANSPORTEMARITIMONUMAUTORIZACIONNAVIEROField;
        
        public string tRANSPORTEMARITIMOMATRICULACONTENEDORField;
        
        public string tRANSPORTEMARITIMOTIPOCONTENEDORField;
        
        public string tRANSPORTEMARITIMOTIPOCONTENEDORDESCField;
        
        public string tRANSPORTEAEREOPERMSCTField;
        
        public string tRANSPORTEAEREOPERMSCTDESCField;
        
        public string tRANSPORTEAEREONUMPERMISOSCTField;
        
        public string tRANSPORTEAEREOMATRICULAAERONAVEField;
        
        public string tRANSPORTEAEREONUMEROGUIAField;
        
        public string tRANSPORTEAEREOCODIGOTRANSPORTISTAField;
        
        public string tRANSPORTEAEREOCODIGOTRANSPORTISTADESCField;
        
        public string tRANSPORTEFERROVIARIOTIPOSERVICIOField;
        
        public string tRANSPORTEFERROVIARIOTIPOSERVICIODESCField;
        
        public string tRANSPORTEFERROVIARIOTIPOTRAFICOField;
        
        public string tRANSPORTEFERROVIARIOTIPOTRAFICODESCField;
        
        public string tRANSPORTEFERROVIARIOTIPODERECHOPASOField;
        
        public string tRANSPORTEFERROVIARIOTIPODERECHOPASODESCField;
        
        public string tRANSPORTEFERROVIARIOKILOMETRAJEPAGADOField;
        
        public string tRANSPORTEFERROVIARIOTIPOCARROField;
        
        public string tRANSPORTEFERROVIARIOTIPOCARRODESCField;
        
        public string tRANSPORTEFERROVIARIOMATRICULACARROField;
        
        public string tRANSPORTEFERROVIARIOGUIACARROField;
        
        public string tRANSPORTEFERROVIARIOTONELADASNETASCARROField;
        
        public string tRANSPORTEFERROVIARIOTIPOCONTENEDORField;
        
        public string tRANSPORTEFERROVIARIOTIPOCONTENEDORDESCField;
        
        public string tRANSPORTEFERROVIARIOPESOCONTENEDORVACIOField;
        
        public string tRANSPORTEFERROVIARIOPESONETOMERCANCIAField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VIAENTRADASALIDADESC {
            get {
                return this.vIAENTRADASALIDADESCField;
            }
            set {
                this.vIAENTRADASALIDADESCField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string VIAENTRADASALIDA {
            get {
                return this.vIAENTRADASALIDAField;
            }
            set {
                this.vIAENTRADASALIDAField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEINTERNACIONAL {
            get {
                return this.tRANSPORTEINTERNACIONALField;
            }
            set {
                this.tRANSPORTEINTERNACIONALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ENTRADASALIDAMERCANCIA {
            get {
                return this.eNTRADASALIDAMERCANCIAField;
            }
            set {
                this.eNTRADASALIDAMERCANCIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TOTALDISTREC {
            get {
                return this.tOTALDISTRECField;
            }
            set {
                this.tOTALDISTRECField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PROPIETARIORFC {
            get {
                return this.pROPIETARIORFCField;
            }
            set {
                this.pROPIETARIORFCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PROPIETARIONOMBRE {
            get {
                return this.pROPIETARIONOMBREField;
            }
            set {
                this.pROPIETARIONOMBREField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PROPIETARIOIDTRIBUTARIO {
            get {
                return this.pROPIETARIOIDTRIBUTARIOField;
            }
            set {
                this.pROPIETARIOIDTRIBUTARIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PROPIETARIORESIDENCIAFISCAL {
            get {
                return this.pROPIETARIORESIDENCIAFISCALField;
            }
            set {
                this.pROPIETARIORESIDENCIAFISCALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PROPIETARIORESIDENCIAFISCALDESC {
            get {
                return this.pROPIETARIORESIDENCIAFISCALDESCField;
            }
            set {
                this.pROPIETARIORESIDENCIAFISCALDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOPROPIETARIOCALLE {
            get {
                return this.dOMICILIOPROPIETARIOCALLEField;
            }
            set {
                this.dOMICILIOPROPIETARIOCALLEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOPROPIETARIONUMEROEXT {
            get {
                return this.dOMICILIOPROPIETARIONUMEROEXTField;
            }
            set {
                this.dOMICILIOPROPIETARIONUMEROEXTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOPROPIETARIONUMEROINT {
            get {
                return this.dOMICILIOPROPIETARIONUMEROINTField;
            }
            set {
                this.dOMICILIOPROPIETARIONUMEROINTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOPROPIETARIOCOLONIA {
            get {
                return this.dOMICILIOPROPIETARIOCOLONIAField;
            }
            set {
                this.dOMICILIOPROPIETARIOCOLONIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOPROPIETARIOLOCALIDAD {
            get {
                return this.dOMICILIOPROPIETARIOLOCALIDADField;
            }
            set {
                this.dOMICILIOPROPIETARIOLOCALIDADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOPROPIETARIOREFERENCIA {
            get {
                return this.dOMICILIOPROPIETARIOREFERENCIAField;
            }
            set {
                this.dOMICILIOPROPIETARIOREFERENCIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOPROPIETARIOMUNICIPIO {
            get {
                return this.dOMICILIOPROPIETARIOMUNICIPIOField;
            }
            set {
                this.dOMICILIOPROPIETARIOMUNICIPIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOPROPIETARIOESTADO {
            get {
                return this.dOMICILIOPROPIETARIOESTADOField;
            }
            set {
                this.dOMICILIOPROPIETARIOESTADOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOPROPIETARIOPAIS {
            get {
                return this.dOMICILIOPROPIETARIOPAISField;
            }
            set {
                this.dOMICILIOPROPIETARIOPAISField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOPROPIETARIOPAISDESC {
            get {
                return this.dOMICILIOPROPIETARIOPAISDESCField;
            }
            set {
                this.dOMICILIOPROPIETARIOPAISDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOPROPIETARIOCODIGOPOSTAL {
            get {
                return this.dOMICILIOPROPIETARIOCODIGOPOSTALField;
            }
            set {
                this.dOMICILIOPROPIETARIOCODIGOPOSTALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ARRENDATARIORFC {
            get {
                return this.aRRENDATARIORFCField;
            }
            set {
                this.aRRENDATARIORFCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ARRENDATARIONOMBRE {
            get {
                return this.aRRENDATARIONOMBREField;
            }
            set {
                this.aRRENDATARIONOMBREField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ARRENDATARIOIDTRIBUTARIO {
            get {
                return this.aRRENDATARIOIDTRIBUTARIOField;
            }
            set {
                this.aRRENDATARIOIDTRIBUTARIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ARRENDATARIORESIDENCIAFISCAL {
            get {
                return this.aRRENDATARIORESIDENCIAFISCALField;
            }
            set {
                this.aRRENDATARIORESIDENCIAFISCALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ARRENDATARIORESIDENCIAFISCALDESC {
            get {
                return this.aRRENDATARIORESIDENCIAFISCALDESCField;
            }
            set {
                this.aRRENDATARIORESIDENCIAFISCALDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOARRENDATARIOCALLE {
            get {
                return this.dOMICILIOARRENDATARIOCALLEField;
            }
            set {
                this.dOMICILIOARRENDATARIOCALLEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOARRENDATARIONUMEROEXT {
            get {
                return this.dOMICILIOARRENDATARIONUMEROEXTField;
            }
            set {
                this.dOMICILIOARRENDATARIONUMEROEXTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOARRENDATARIONUMEROINT {
            get {
                return this.dOMICILIOARRENDATARIONUMEROINTField;
            }
            set {
                this.dOMICILIOARRENDATARIONUMEROINTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOARRENDATARIOCOLONIA {
            get {
                return this.dOMICILIOARRENDATARIOCOLONIAField;
            }
            set {
                this.dOMICILIOARRENDATARIOCOLONIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOARRENDATARIOLOCALIDAD {
            get {
                return this.dOMICILIOARRENDATARIOLOCALIDADField;
            }
            set {
                this.dOMICILIOARRENDATARIOLOCALIDADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOARRENDATARIOREFERENCIA {
            get {
                return this.dOMICILIOARRENDATARIOREFERENCIAField;
            }
            set {
                this.dOMICILIOARRENDATARIOREFERENCIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOARRENDATARIOMUNICIPIO {
            get {
                return this.dOMICILIOARRENDATARIOMUNICIPIOField;
            }
            set {
                this.dOMICILIOARRENDATARIOMUNICIPIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOARRENDATARIOESTADO {
            get {
                return this.dOMICILIOARRENDATARIOESTADOField;
            }
            set {
                this.dOMICILIOARRENDATARIOESTADOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOARRENDATARIOPAIS {
            get {
                return this.dOMICILIOARRENDATARIOPAISField;
            }
            set {
                this.dOMICILIOARRENDATARIOPAISField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOARRENDATARIOPAISDESC {
            get {
                return this.dOMICILIOARRENDATARIOPAISDESCField;
            }
            set {
                this.dOMICILIOARRENDATARIOPAISDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOARRENDATARIOCODIGOPOSTAL {
            get {
                return this.dOMICILIOARRENDATARIOCODIGOPOSTALField;
            }
            set {
                this.dOMICILIOARRENDATARIOCODIGOPOSTALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NOTIFICADORFC {
            get {
                return this.nOTIFICADORFCField;
            }
            set {
                this.nOTIFICADORFCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NOTIFICADONOMBRE {
            get {
                return this.nOTIFICADONOMBREField;
            }
            set {
                this.nOTIFICADONOMBREField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NOTIFICADOIDTRIBUTARIO {
            get {
                return this.nOTIFICADOIDTRIBUTARIOField;
            }
            set {
                this.nOTIFICADOIDTRIBUTARIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NOTIFICADORESIDENCIAFISCAL {
            get {
                return this.nOTIFICADORESIDENCIAFISCALField;
            }
            set {
                this.nOTIFICADORESIDENCIAFISCALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NOTIFICADORESIDENCIAFISCALDESC {
            get {
                return this.nOTIFICADORESIDENCIAFISCALDESCField;
            }
            set {
                this.nOTIFICADORESIDENCIAFISCALDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIONOTIFICADOCALLE {
            get {
                return this.dOMICILIONOTIFICADOCALLEField;
            }
            set {
                this.dOMICILIONOTIFICADOCALLEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIONOTIFICADONUMEROEXT {
            get {
                return this.dOMICILIONOTIFICADONUMEROEXTField;
            }
            set {
                this.dOMICILIONOTIFICADONUMEROEXTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIONOTIFICADONUMEROINT {
            get {
                return this.dOMICILIONOTIFICADONUMEROINTField;
            }
            set {
                this.dOMICILIONOTIFICADONUMEROINTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIONOTIFICADOCOLONIA {
            get {
                return this.dOMICILIONOTIFICADOCOLONIAField;
            }
            set {
                this.dOMICILIONOTIFICADOCOLONIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIONOTIFICADOLOCALIDAD {
            get {
                return this.dOMICILIONOTIFICADOLOCALIDADField;
            }
            set {
                this.dOMICILIONOTIFICADOLOCALIDADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIONOTIFICADOREFERENCIA {
            get {
                return this.dOMICILIONOTIFICADOREFERENCIAField;
            }
            set {
                this.dOMICILIONOTIFICADOREFERENCIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIONOTIFICADOMUNICIPIO {
            get {
                return this.dOMICILIONOTIFICADOMUNICIPIOField;
            }
            set {
                this.dOMICILIONOTIFICADOMUNICIPIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIONOTIFICADOESTADO {
            get {
                return this.dOMICILIONOTIFICADOESTADOField;
            }
            set {
                this.dOMICILIONOTIFICADOESTADOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIONOTIFICADOPAIS {
            get {
                return this.dOMICILIONOTIFICADOPAISField;
            }
            set {
                this.dOMICILIONOTIFICADOPAISField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIONOTIFICADOPAISDESC {
            get {
                return this.dOMICILIONOTIFICADOPAISDESCField;
            }
            set {
                this.dOMICILIONOTIFICADOPAISDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIONOTIFICADOCODIGOPOSTAL {
            get {
                return this.dOMICILIONOTIFICADOCODIGOPOSTALField;
            }
            set {
                this.dOMICILIONOTIFICADOCODIGOPOSTALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASCVESBIENESTRANSPORTADOS {
            get {
                return this.mERCANCIASCVESBIENESTRANSPORTADOSField;
            }
            set {
                this.mERCANCIASCVESBIENESTRANSPORTADOSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASCVESBIENESTRANSPORTADOSDESC {
            get {
                return this.mERCANCIASCVESBIENESTRANSPORTADOSDESCField;
            }
            set {
                this.mERCANCIASCVESBIENESTRANSPORTADOSDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASCVESTCC {
            get {
                return this.mERCANCIASCVESTCCField;
            }
            set {
                this.mERCANCIASCVESTCCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASCVESTCCDESC {
            get {
                return this.mERCANCIASCVESTCCDESCField;
            }
            set {
                this.mERCANCIASCVESTCCDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASDESCRIPCION {
            get {
                return this.mERCANCIASDESCRIPCIONField;
            }
            set {
                this.mERCANCIASDESCRIPCIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASCANTIDAD {
            get {
                return this.mERCANCIASCANTIDADField;
            }
            set {
                this.mERCANCIASCANTIDADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASCLAVEUNIDAD {
            get {
                return this.mERCANCIASCLAVEUNIDADField;
            }
            set {
                this.mERCANCIASCLAVEUNIDADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASCLAVEUNIDADDESC {
            get {
                return this.mERCANCIASCLAVEUNIDADDESCField;
            }
            set {
                this.mERCANCIASCLAVEUNIDADDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASDESCRIPCIONUNIDAD {
            get {
                return this.mERCANCIASDESCRIPCIONUNIDADField;
            }
            set {
                this.mERCANCIASDESCRIPCIONUNIDADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASDIMENSIONES {
            get {
                return this.mERCANCIASDIMENSIONESField;
            }
            set {
                this.mERCANCIASDIMENSIONESField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASMATERIALPELIGROSO {
            get {
                return this.mERCANCIASMATERIALPELIGROSOField;
            }
            set {
                this.mERCANCIASMATERIALPELIGROSOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASCVEMATERIALPELIGROSO {
            get {
                return this.mERCANCIASCVEMATERIALPELIGROSOField;
            }
            set {
                this.mERCANCIASCVEMATERIALPELIGROSOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASCVEMATERIALPELIGROSODESC {
            get {
                return this.mERCANCIASCVEMATERIALPELIGROSODESCField;
            }
            set {
                this.mERCANCIASCVEMATERIALPELIGROSODESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASEMBALAJE {
            get {
                return this.mERCANCIASEMBALAJEField;
            }
            set {
                this.mERCANCIASEMBALAJEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASEMBALAJEDESC {
            get {
                return this.mERCANCIASEMBALAJEDESCField;
            }
            set {
                this.mERCANCIASEMBALAJEDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASPESO {
            get {
                return this.mERCANCIASPESOField;
            }
            set {
                this.mERCANCIASPESOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASVALOR {
            get {
                return this.mERCANCIASVALORField;
            }
            set {
                this.mERCANCIASVALORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASMONEDA {
            get {
                return this.mERCANCIASMONEDAField;
            }
            set {
                this.mERCANCIASMONEDAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASMONEDADESC {
            get {
                return this.mERCANCIASMONEDADESCField;
            }
            set {
                this.mERCANCIASMONEDADESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASFRACCIONARANCELARIA {
            get {
                return this.mERCANCIASFRACCIONARANCELARIAField;
            }
            set {
                this.mERCANCIASFRACCIONARANCELARIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASUUIDCOMERCIOEXTERIOR {
            get {
                return this.mERCANCIASUUIDCOMERCIOEXTERIORField;
            }
            set {
                this.mERCANCIASUUIDCOMERCIOEXTERIORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IDORIGEN {
            get {
                return this.iDORIGENField;
            }
            set {
                this.iDORIGENField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RFCREMITENTE {
            get {
                return this.rFCREMITENTEField;
            }
            set {
                this.rFCREMITENTEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NOMBREREMITENTE {
            get {
                return this.nOMBREREMITENTEField;
            }
            set {
                this.nOMBREREMITENTEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IDTRIBUTARIOREMITENTE {
            get {
                return this.iDTRIBUTARIOREMITENTEField;
            }
            set {
                this.iDTRIBUTARIOREMITENTEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FECHAHORASALIDA {
            get {
                return this.fECHAHORASALIDAField;
            }
            set {
                this.fECHAHORASALIDAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOORIGENCALLE {
            get {
                return this.dOMICILIOORIGENCALLEField;
            }
            set {
                this.dOMICILIOORIGENCALLEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOORIGENNOEXTERIOR {
            get {
                return this.dOMICILIOORIGENNOEXTERIORField;
            }
            set {
                this.dOMICILIOORIGENNOEXTERIORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOORIGENNOINTERIOR {
            get {
                return this.dOMICILIOORIGENNOINTERIORField;
            }
            set {
                this.dOMICILIOORIGENNOINTERIORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOORIGENCOLONIA {
            get {
                return this.dOMICILIOORIGENCOLONIAField;
            }
            set {
                this.dOMICILIOORIGENCOLONIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOORIGENLOCALIDAD {
            get {
                return this.dOMICILIOORIGENLOCALIDADField;
            }
            set {
                this.dOMICILIOORIGENLOCALIDADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOORIGENREFERENCIA {
            get {
                return this.dOMICILIOORIGENREFERENCIAField;
            }
            set {
                this.dOMICILIOORIGENREFERENCIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOORIGENMUNICIPIO {
            get {
                return this.dOMICILIOORIGENMUNICIPIOField;
            }
            set {
                this.dOMICILIOORIGENMUNICIPIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOORIGENESTADO {
            get {
                return this.dOMICILIOORIGENESTADOField;
            }
            set {
                this.dOMICILIOORIGENESTADOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOORIGENPAIS {
            get {
                return this.dOMICILIOORIGENPAISField;
            }
            set {
                this.dOMICILIOORIGENPAISField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RESIDENCIAFISCALORIGEN {
            get {
                return this.rESIDENCIAFISCALORIGENField;
            }
            set {
                this.rESIDENCIAFISCALORIGENField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RESIDENCIAFISCALORIGENDESC {
            get {
                return this.rESIDENCIAFISCALORIGENDESCField;
            }
            set {
                this.rESIDENCIAFISCALORIGENDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOORIGENCODIGOPOSTAL {
            get {
                return this.dOMICILIOORIGENCODIGOPOSTALField;
            }
            set {
                this.dOMICILIOORIGENCODIGOPOSTALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IDDESTINO {
            get {
                return this.iDDESTINOField;
            }
            set {
                this.iDDESTINOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RFCDESTINATARIO {
            get {
                return this.rFCDESTINATARIOField;
            }
            set {
                this.rFCDESTINATARIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NOMBREDESTINATARIO {
            get {
                return this.nOMBREDESTINATARIOField;
            }
            set {
                this.nOMBREDESTINATARIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IDTRIBUTARIODESTINATARIO {
            get {
                return this.iDTRIBUTARIODESTINATARIOField;
            }
            set {
                this.iDTRIBUTARIODESTINATARIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RESIDENCIAFISCALDESTINATARIO {
            get {
                return this.rESIDENCIAFISCALDESTINATARIOField;
            }
            set {
                this.rESIDENCIAFISCALDESTINATARIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RESIDENCIAFISCALDESTINATARIODESC {
            get {
                return this.rESIDENCIAFISCALDESTINATARIODESCField;
            }
            set {
                this.rESIDENCIAFISCALDESTINATARIODESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FECHAHORALLEGADA {
            get {
                return this.fECHAHORALLEGADAField;
            }
            set {
                this.fECHAHORALLEGADAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIODESTINOCALLE {
            get {
                return this.dOMICILIODESTINOCALLEField;
            }
            set {
                this.dOMICILIODESTINOCALLEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIODESTINONUMEROEXT {
            get {
                return this.dOMICILIODESTINONUMEROEXTField;
            }
            set {
                this.dOMICILIODESTINONUMEROEXTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIODESTINONUMEROINT {
            get {
                return this.dOMICILIODESTINONUMEROINTField;
            }
            set {
                this.dOMICILIODESTINONUMEROINTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIODESTINOCOLONIA {
            get {
                return this.dOMICILIODESTINOCOLONIAField;
            }
            set {
                this.dOMICILIODESTINOCOLONIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIODESTINOLOCALIDAD {
            get {
                return this.dOMICILIODESTINOLOCALIDADField;
            }
            set {
                this.dOMICILIODESTINOLOCALIDADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIODESTINOREFERENCIA {
            get {
                return this.dOMICILIODESTINOREFERENCIAField;
            }
            set {
                this.dOMICILIODESTINOREFERENCIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIODESTINOMUNICIPIO {
            get {
                return this.dOMICILIODESTINOMUNICIPIOField;
            }
            set {
                this.dOMICILIODESTINOMUNICIPIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIODESTINOESTADO {
            get {
                return this.dOMICILIODESTINOESTADOField;
            }
            set {
                this.dOMICILIODESTINOESTADOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIODESTINOCODIGOPOSTAL {
            get {
                return this.dOMICILIODESTINOCODIGOPOSTALField;
            }
            set {
                this.dOMICILIODESTINOCODIGOPOSTALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIODESTINOPAIS {
            get {
                return this.dOMICILIODESTINOPAISField;
            }
            set {
                this.dOMICILIODESTINOPAISField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERADORRFC {
            get {
                return this.oPERADORRFCField;
            }
            set {
                this.oPERADORRFCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERADORLICENCIA {
            get {
                return this.oPERADORLICENCIAField;
            }
            set {
                this.oPERADORLICENCIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERADORNOMBRE {
            get {
                return this.oPERADORNOMBREField;
            }
            set {
                this.oPERADORNOMBREField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERADORIDTRIBUTARIO {
            get {
                return this.oPERADORIDTRIBUTARIOField;
            }
            set {
                this.oPERADORIDTRIBUTARIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERADORRESIDENCIAFISCAL {
            get {
                return this.oPERADORRESIDENCIAFISCALField;
            }
            set {
                this.oPERADORRESIDENCIAFISCALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OPERADORRESIDENCIAFISCALDESC {
            get {
                return this.oPERADORRESIDENCIAFISCALDESCField;
            }
            set {
                this.oPERADORRESIDENCIAFISCALDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOOPERADORCALLE {
            get {
                return this.dOMICILIOOPERADORCALLEField;
            }
            set {
                this.dOMICILIOOPERADORCALLEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOOPERADORNUMEROEXT {
            get {
                return this.dOMICILIOOPERADORNUMEROEXTField;
            }
            set {
                this.dOMICILIOOPERADORNUMEROEXTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOOPERADORNUMEROINT {
            get {
                return this.dOMICILIOOPERADORNUMEROINTField;
            }
            set {
                this.dOMICILIOOPERADORNUMEROINTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOOPERADORCOLONIA {
            get {
                return this.dOMICILIOOPERADORCOLONIAField;
            }
            set {
                this.dOMICILIOOPERADORCOLONIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOOPERADORLOCALIDAD {
            get {
                return this.dOMICILIOOPERADORLOCALIDADField;
            }
            set {
                this.dOMICILIOOPERADORLOCALIDADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOOPERADORREFERENCIA {
            get {
                return this.dOMICILIOOPERADORREFERENCIAField;
            }
            set {
                this.dOMICILIOOPERADORREFERENCIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOOPERADORMUNICIPIO {
            get {
                return this.dOMICILIOOPERADORMUNICIPIOField;
            }
            set {
                this.dOMICILIOOPERADORMUNICIPIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOOPERADORESTADO {
            get {
                return this.dOMICILIOOPERADORESTADOField;
            }
            set {
                this.dOMICILIOOPERADORESTADOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOOPERADORPAIS {
            get {
                return this.dOMICILIOOPERADORPAISField;
            }
            set {
                this.dOMICILIOOPERADORPAISField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOOPERADORPAISDESC {
            get {
                return this.dOMICILIOOPERADORPAISDESCField;
            }
            set {
                this.dOMICILIOOPERADORPAISDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOMICILIOOPERADORCODIGOPOSTAL {
            get {
                return this.dOMICILIOOPERADORCODIGOPOSTALField;
            }
            set {
                this.dOMICILIOOPERADORCODIGOPOSTALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTEPERMISOSCT {
            get {
                return this.aUTOTRANSPORTEPERMISOSCTField;
            }
            set {
                this.aUTOTRANSPORTEPERMISOSCTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTEPERMISOSCTDESC {
            get {
                return this.aUTOTRANSPORTEPERMISOSCTDESCField;
            }
            set {
                this.aUTOTRANSPORTEPERMISOSCTDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTENUMEROPOLIZASEGURO {
            get {
                return this.aUTOTRANSPORTENUMEROPOLIZASEGUROField;
            }
            set {
                this.aUTOTRANSPORTENUMEROPOLIZASEGUROField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTENUMEROPERMISOSCT {
            get {
                return this.aUTOTRANSPORTENUMEROPERMISOSCTField;
            }
            set {
                this.aUTOTRANSPORTENUMEROPERMISOSCTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTENOMBREASEGURADORA {
            get {
                return this.aUTOTRANSPORTENOMBREASEGURADORAField;
            }
            set {
                this.aUTOTRANSPORTENOMBREASEGURADORAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTECONFIGURACIONVEHICULAR {
            get {
                return this.aUTOTRANSPORTECONFIGURACIONVEHICULARField;
            }
            set {
                this.aUTOTRANSPORTECONFIGURACIONVEHICULARField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTECONFIGURACIONVEHICULARDESC {
            get {
                return this.aUTOTRANSPORTECONFIGURACIONVEHICULARDESCField;
            }
            set {
                this.aUTOTRANSPORTECONFIGURACIONVEHICULARDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTEPLACASTRANSPORTE {
            get {
                return this.aUTOTRANSPORTEPLACASTRANSPORTEField;
            }
            set {
                this.aUTOTRANSPORTEPLACASTRANSPORTEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTEMODELOTRANSPORTE {
            get {
                return this.aUTOTRANSPORTEMODELOTRANSPORTEField;
            }
            set {
                this.aUTOTRANSPORTEMODELOTRANSPORTEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTETIPOREMOLQUE {
            get {
                return this.aUTOTRANSPORTETIPOREMOLQUEField;
            }
            set {
                this.aUTOTRANSPORTETIPOREMOLQUEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTETIPOREMOLQUEDESC {
            get {
                return this.aUTOTRANSPORTETIPOREMOLQUEDESCField;
            }
            set {
                this.aUTOTRANSPORTETIPOREMOLQUEDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTEPLACAREMOLQUE {
            get {
                return this.aUTOTRANSPORTEPLACAREMOLQUEField;
            }
            set {
                this.aUTOTRANSPORTEPLACAREMOLQUEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PAISORIGENDESTINO {
            get {
                return this.pAISORIGENDESTINOField;
            }
            set {
                this.pAISORIGENDESTINOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TIPOUBICACION {
            get {
                return this.tIPOUBICACIONField;
            }
            set {
                this.tIPOUBICACIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RFCREMITENTEDESTINATARIO {
            get {
                return this.rFCREMITENTEDESTINATARIOField;
            }
            set {
                this.rFCREMITENTEDESTINATARIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NOMBREREMITENTEDESTINATARIO {
            get {
                return this.nOMBREREMITENTEDESTINATARIOField;
            }
            set {
                this.nOMBREREMITENTEDESTINATARIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NUMREGIDTRIB {
            get {
                return this.nUMREGIDTRIBField;
            }
            set {
                this.nUMREGIDTRIBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RESIDENCIAFISCAL {
            get {
                return this.rESIDENCIAFISCALField;
            }
            set {
                this.rESIDENCIAFISCALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FECHAHORASALIDALLEGADA {
            get {
                return this.fECHAHORASALIDALLEGADAField;
            }
            set {
                this.fECHAHORASALIDALLEGADAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CALLE {
            get {
                return this.cALLEField;
            }
            set {
                this.cALLEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NUMEROEXTERIOR {
            get {
                return this.nUMEROEXTERIORField;
            }
            set {
                this.nUMEROEXTERIORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NUMEROINTERIOR {
            get {
                return this.nUMEROINTERIORField;
            }
            set {
                this.nUMEROINTERIORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string COLONIA {
            get {
                return this.cOLONIAField;
            }
            set {
                this.cOLONIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LOCALIDAD {
            get {
                return this.lOCALIDADField;
            }
            set {
                this.lOCALIDADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REFERENCIA {
            get {
                return this.rEFERENCIAField;
            }
            set {
                this.rEFERENCIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MUNICIPIO {
            get {
                return this.mUNICIPIOField;
            }
            set {
                this.mUNICIPIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ESTADO {
            get {
                return this.eSTADOField;
            }
            set {
                this.eSTADOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PAIS {
            get {
                return this.pAISField;
            }
            set {
                this.pAISField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CODIGOPOSTAL {
            get {
                return this.cODIGOPOSTALField;
            }
            set {
                this.cODIGOPOSTALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTEASEGURARESPCIVIL {
            get {
                return this.aUTOTRANSPORTEASEGURARESPCIVILField;
            }
            set {
                this.aUTOTRANSPORTEASEGURARESPCIVILField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTEPOLIZARESPCIVIL {
            get {
                return this.aUTOTRANSPORTEPOLIZARESPCIVILField;
            }
            set {
                this.aUTOTRANSPORTEPOLIZARESPCIVILField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTEASEGURAMEDAMBIENTE {
            get {
                return this.aUTOTRANSPORTEASEGURAMEDAMBIENTEField;
            }
            set {
                this.aUTOTRANSPORTEASEGURAMEDAMBIENTEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTEPOLIZAMEDAMBIENTE {
            get {
                return this.aUTOTRANSPORTEPOLIZAMEDAMBIENTEField;
            }
            set {
                this.aUTOTRANSPORTEPOLIZAMEDAMBIENTEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTEASEGURACARGA {
            get {
                return this.aUTOTRANSPORTEASEGURACARGAField;
            }
            set {
                this.aUTOTRANSPORTEASEGURACARGAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTEPOLIZACARGA {
            get {
                return this.aUTOTRANSPORTEPOLIZACARGAField;
            }
            set {
                this.aUTOTRANSPORTEPOLIZACARGAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTOTRANSPORTEPRIMASEGURO {
            get {
                return this.aUTOTRANSPORTEPRIMASEGUROField;
            }
            set {
                this.aUTOTRANSPORTEPRIMASEGUROField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASPESOBRUTOTOTAL {
            get {
                return this.mERCANCIASPESOBRUTOTOTALField;
            }
            set {
                this.mERCANCIASPESOBRUTOTOTALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASUNIDADPESO {
            get {
                return this.mERCANCIASUNIDADPESOField;
            }
            set {
                this.mERCANCIASUNIDADPESOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASNUMTOTALMERCANCIAS {
            get {
                return this.mERCANCIASNUMTOTALMERCANCIASField;
            }
            set {
                this.mERCANCIASNUMTOTALMERCANCIASField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASPEDIMENTOS {
            get {
                return this.mERCANCIASPEDIMENTOSField;
            }
            set {
                this.mERCANCIASPEDIMENTOSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASNUMEROGUIAIDENTIFICACION {
            get {
                return this.mERCANCIASNUMEROGUIAIDENTIFICACIONField;
            }
            set {
                this.mERCANCIASNUMEROGUIAIDENTIFICACIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASDESCRIPGUIAIDENTIFICACION {
            get {
                return this.mERCANCIASDESCRIPGUIAIDENTIFICACIONField;
            }
            set {
                this.mERCANCIASDESCRIPGUIAIDENTIFICACIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MERCANCIASPESOGUIAIDENTIFICACION {
            get {
                return this.mERCANCIASPESOGUIAIDENTIFICACIONField;
            }
            set {
                this.mERCANCIASPESOGUIAIDENTIFICACIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTETIPOFIGURA {
            get {
                return this.fIGURATRANSPORTETIPOFIGURAField;
            }
            set {
                this.fIGURATRANSPORTETIPOFIGURAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTERFCFIGURA {
            get {
                return this.fIGURATRANSPORTERFCFIGURAField;
            }
            set {
                this.fIGURATRANSPORTERFCFIGURAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTENUMLICENCIA {
            get {
                return this.fIGURATRANSPORTENUMLICENCIAField;
            }
            set {
                this.fIGURATRANSPORTENUMLICENCIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTENOMBREFIGURA {
            get {
                return this.fIGURATRANSPORTENOMBREFIGURAField;
            }
            set {
                this.fIGURATRANSPORTENOMBREFIGURAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTENUMREGIDTRIBFIGURA {
            get {
                return this.fIGURATRANSPORTENUMREGIDTRIBFIGURAField;
            }
            set {
                this.fIGURATRANSPORTENUMREGIDTRIBFIGURAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTERESIDENCIAFISCALFIGURA {
            get {
                return this.fIGURATRANSPORTERESIDENCIAFISCALFIGURAField;
            }
            set {
                this.fIGURATRANSPORTERESIDENCIAFISCALFIGURAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTEPARTETRANSPORTE {
            get {
                return this.fIGURATRANSPORTEPARTETRANSPORTEField;
            }
            set {
                this.fIGURATRANSPORTEPARTETRANSPORTEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTEPARTETRANSPORTEDESC {
            get {
                return this.fIGURATRANSPORTEPARTETRANSPORTEDESCField;
            }
            set {
                this.fIGURATRANSPORTEPARTETRANSPORTEDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTECALLE {
            get {
                return this.fIGURATRANSPORTECALLEField;
            }
            set {
                this.fIGURATRANSPORTECALLEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTENUMEROEXTERIOR {
            get {
                return this.fIGURATRANSPORTENUMEROEXTERIORField;
            }
            set {
                this.fIGURATRANSPORTENUMEROEXTERIORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTENUMEROINTERIOR {
            get {
                return this.fIGURATRANSPORTENUMEROINTERIORField;
            }
            set {
                this.fIGURATRANSPORTENUMEROINTERIORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTECOLONIA {
            get {
                return this.fIGURATRANSPORTECOLONIAField;
            }
            set {
                this.fIGURATRANSPORTECOLONIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTELOCALIDAD {
            get {
                return this.fIGURATRANSPORTELOCALIDADField;
            }
            set {
                this.fIGURATRANSPORTELOCALIDADField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTEREFERENCIA {
            get {
                return this.fIGURATRANSPORTEREFERENCIAField;
            }
            set {
                this.fIGURATRANSPORTEREFERENCIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTEMUNICIPIO {
            get {
                return this.fIGURATRANSPORTEMUNICIPIOField;
            }
            set {
                this.fIGURATRANSPORTEMUNICIPIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTEESTADO {
            get {
                return this.fIGURATRANSPORTEESTADOField;
            }
            set {
                this.fIGURATRANSPORTEESTADOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTEPAIS {
            get {
                return this.fIGURATRANSPORTEPAISField;
            }
            set {
                this.fIGURATRANSPORTEPAISField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FIGURATRANSPORTECODIGOPOSTAL {
            get {
                return this.fIGURATRANSPORTECODIGOPOSTALField;
            }
            set {
                this.fIGURATRANSPORTECODIGOPOSTALField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RESIDENCIAFISCALDESC {
            get {
                return this.rESIDENCIAFISCALDESCField;
            }
            set {
                this.rESIDENCIAFISCALDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMOPERMISOSCT {
            get {
                return this.tRANSPORTEMARITIMOPERMISOSCTField;
            }
            set {
                this.tRANSPORTEMARITIMOPERMISOSCTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMOPERMISOSCTDESC {
            get {
                return this.tRANSPORTEMARITIMOPERMISOSCTDESCField;
            }
            set {
                this.tRANSPORTEMARITIMOPERMISOSCTDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMONUMPERMISOSCT {
            get {
                return this.tRANSPORTEMARITIMONUMPERMISOSCTField;
            }
            set {
                this.tRANSPORTEMARITIMONUMPERMISOSCTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMOTIPOEMBARCACION {
            get {
                return this.tRANSPORTEMARITIMOTIPOEMBARCACIONField;
            }
            set {
                this.tRANSPORTEMARITIMOTIPOEMBARCACIONField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMOTIPOEMBARCACIONDESC {
            get {
                return this.tRANSPORTEMARITIMOTIPOEMBARCACIONDESCField;
            }
            set {
                this.tRANSPORTEMARITIMOTIPOEMBARCACIONDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMOMATRICULA {
            get {
                return this.tRANSPORTEMARITIMOMATRICULAField;
            }
            set {
                this.tRANSPORTEMARITIMOMATRICULAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMONUMEROOMI {
            get {
                return this.tRANSPORTEMARITIMONUMEROOMIField;
            }
            set {
                this.tRANSPORTEMARITIMONUMEROOMIField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMONACIONALIDADEMBARC {
            get {
                return this.tRANSPORTEMARITIMONACIONALIDADEMBARCField;
            }
            set {
                this.tRANSPORTEMARITIMONACIONALIDADEMBARCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMONACIONALIDADEMBARCDESC {
            get {
                return this.tRANSPORTEMARITIMONACIONALIDADEMBARCDESCField;
            }
            set {
                this.tRANSPORTEMARITIMONACIONALIDADEMBARCDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMOUNIDADESARQBRUTO {
            get {
                return this.tRANSPORTEMARITIMOUNIDADESARQBRUTOField;
            }
            set {
                this.tRANSPORTEMARITIMOUNIDADESARQBRUTOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMOTIPOCARGA {
            get {
                return this.tRANSPORTEMARITIMOTIPOCARGAField;
            }
            set {
                this.tRANSPORTEMARITIMOTIPOCARGAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMOTIPOCARGADESC {
            get {
                return this.tRANSPORTEMARITIMOTIPOCARGADESCField;
            }
            set {
                this.tRANSPORTEMARITIMOTIPOCARGADESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMONUMCERTITC {
            get {
                return this.tRANSPORTEMARITIMONUMCERTITCField;
            }
            set {
                this.tRANSPORTEMARITIMONUMCERTITCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMONOMBREAGENTENAVIERO {
            get {
                return this.tRANSPORTEMARITIMONOMBREAGENTENAVIEROField;
            }
            set {
                this.tRANSPORTEMARITIMONOMBREAGENTENAVIEROField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMONUMAUTORIZACIONNAVIERO {
            get {
                return this.tRANSPORTEMARITIMONUMAUTORIZACIONNAVIEROField;
            }
            set {
                this.tRANSPORTEMARITIMONUMAUTORIZACIONNAVIEROField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMOMATRICULACONTENEDOR {
            get {
                return this.tRANSPORTEMARITIMOMATRICULACONTENEDORField;
            }
            set {
                this.tRANSPORTEMARITIMOMATRICULACONTENEDORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMOTIPOCONTENEDOR {
            get {
                return this.tRANSPORTEMARITIMOTIPOCONTENEDORField;
            }
            set {
                this.tRANSPORTEMARITIMOTIPOCONTENEDORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEMARITIMOTIPOCONTENEDORDESC {
            get {
                return this.tRANSPORTEMARITIMOTIPOCONTENEDORDESCField;
            }
            set {
                this.tRANSPORTEMARITIMOTIPOCONTENEDORDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEAEREOPERMSCT {
            get {
                return this.tRANSPORTEAEREOPERMSCTField;
            }
            set {
                this.tRANSPORTEAEREOPERMSCTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEAEREOPERMSCTDESC {
            get {
                return this.tRANSPORTEAEREOPERMSCTDESCField;
            }
            set {
                this.tRANSPORTEAEREOPERMSCTDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEAEREONUMPERMISOSCT {
            get {
                return this.tRANSPORTEAEREONUMPERMISOSCTField;
            }
            set {
                this.tRANSPORTEAEREONUMPERMISOSCTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEAEREOMATRICULAAERONAVE {
            get {
                return this.tRANSPORTEAEREOMATRICULAAERONAVEField;
            }
            set {
                this.tRANSPORTEAEREOMATRICULAAERONAVEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEAEREONUMEROGUIA {
            get {
                return this.tRANSPORTEAEREONUMEROGUIAField;
            }
            set {
                this.tRANSPORTEAEREONUMEROGUIAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEAEREOCODIGOTRANSPORTISTA {
            get {
                return this.tRANSPORTEAEREOCODIGOTRANSPORTISTAField;
            }
            set {
                this.tRANSPORTEAEREOCODIGOTRANSPORTISTAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEAEREOCODIGOTRANSPORTISTADESC {
            get {
                return this.tRANSPORTEAEREOCODIGOTRANSPORTISTADESCField;
            }
            set {
                this.tRANSPORTEAEREOCODIGOTRANSPORTISTADESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEFERROVIARIOTIPOSERVICIO {
            get {
                return this.tRANSPORTEFERROVIARIOTIPOSERVICIOField;
            }
            set {
                this.tRANSPORTEFERROVIARIOTIPOSERVICIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEFERROVIARIOTIPOSERVICIODESC {
            get {
                return this.tRANSPORTEFERROVIARIOTIPOSERVICIODESCField;
            }
            set {
                this.tRANSPORTEFERROVIARIOTIPOSERVICIODESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEFERROVIARIOTIPOTRAFICO {
            get {
                return this.tRANSPORTEFERROVIARIOTIPOTRAFICOField;
            }
            set {
                this.tRANSPORTEFERROVIARIOTIPOTRAFICOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEFERROVIARIOTIPOTRAFICODESC {
            get {
                return this.tRANSPORTEFERROVIARIOTIPOTRAFICODESCField;
            }
            set {
                this.tRANSPORTEFERROVIARIOTIPOTRAFICODESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEFERROVIARIOTIPODERECHOPASO {
            get {
                return this.tRANSPORTEFERROVIARIOTIPODERECHOPASOField;
            }
            set {
                this.tRANSPORTEFERROVIARIOTIPODERECHOPASOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEFERROVIARIOTIPODERECHOPASODESC {
            get {
                return this.tRANSPORTEFERROVIARIOTIPODERECHOPASODESCField;
            }
            set {
                this.tRANSPORTEFERROVIARIOTIPODERECHOPASODESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEFERROVIARIOKILOMETRAJEPAGADO {
            get {
                return this.tRANSPORTEFERROVIARIOKILOMETRAJEPAGADOField;
            }
            set {
                this.tRANSPORTEFERROVIARIOKILOMETRAJEPAGADOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEFERROVIARIOTIPOCARRO {
            get {
                return this.tRANSPORTEFERROVIARIOTIPOCARROField;
            }
            set {
                this.tRANSPORTEFERROVIARIOTIPOCARROField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEFERROVIARIOTIPOCARRODESC {
            get {
                return this.tRANSPORTEFERROVIARIOTIPOCARRODESCField;
            }
            set {
                this.tRANSPORTEFERROVIARIOTIPOCARRODESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEFERROVIARIOMATRICULACARRO {
            get {
                return this.tRANSPORTEFERROVIARIOMATRICULACARROField;
            }
            set {
                this.tRANSPORTEFERROVIARIOMATRICULACARROField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEFERROVIARIOGUIACARRO {
            get {
                return this.tRANSPORTEFERROVIARIOGUIACARROField;
            }
            set {
                this.tRANSPORTEFERROVIARIOGUIACARROField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEFERROVIARIOTONELADASNETASCARRO {
            get {
                return this.tRANSPORTEFERROVIARIOTONELADASNETASCARROField;
            }
            set {
                this.tRANSPORTEFERROVIARIOTONELADASNETASCARROField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEFERROVIARIOTIPOCONTENEDOR {
            get {
                return this.tRANSPORTEFERROVIARIOTIPOCONTENEDORField;
            }
            set {
                this.tRANSPORTEFERROVIARIOTIPOCONTENEDORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEFERROVIARIOTIPOCONTENEDORDESC {
            get {
                return this.tRANSPORTEFERROVIARIOTIPOCONTENEDORDESCField;
            }
            set {
                this.tRANSPORTEFERROVIARIOTIPOCONTENEDORDESCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEFERROVIARIOPESOCONTENEDORVACIO {
            get {
                return this.tRANSPORTEFERROVIARIOPESOCONTENEDORVACIOField;
            }
            set {
                this.tRANSPORTEFERROVIARIOPESOCONTENEDORVACIOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TRANSPORTEFERROVIARIOPESONETOMERCANCIA {
            get {
                return this.tRANSPORTEFERROVIARIOPESONETOMERCANCIAField;
            }
            set {
                this.tRANSPORTEFERROVIARIOPESONETOMERCANCIAField = value;
            }
        }
    }
}

#pragma warning restore 1591
