// The strongly-typed accessor of Resources.resx: 127 placeholder bitmaps and 5 strings.
namespace ZennoRia.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("ZennoRia.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap About { get { return (Bitmap)ResourceManager.GetObject("About", Culture); } }
        internal static Bitmap BSLinear { get { return (Bitmap)ResourceManager.GetObject("BSLinear", Culture); } }
        internal static Bitmap BSReference { get { return (Bitmap)ResourceManager.GetObject("BSReference", Culture); } }
        internal static Bitmap BSSectorial { get { return (Bitmap)ResourceManager.GetObject("BSSectorial", Culture); } }
        internal static Bitmap BSSpread { get { return (Bitmap)ResourceManager.GetObject("BSSpread", Culture); } }
        internal static Bitmap BeamButtonBG { get { return (Bitmap)ResourceManager.GetObject("BeamButtonBG", Culture); } }
        internal static Bitmap BeamCatch { get { return (Bitmap)ResourceManager.GetObject("BeamCatch", Culture); } }
        internal static Bitmap BeamCoverage { get { return (Bitmap)ResourceManager.GetObject("BeamCoverage", Culture); } }
        internal static Bitmap BeamProperties { get { return (Bitmap)ResourceManager.GetObject("BeamProperties", Culture); } }
        internal static Bitmap BeamSetDelete { get { return (Bitmap)ResourceManager.GetObject("BeamSetDelete", Culture); } }
        internal static Bitmap BeamSpread { get { return (Bitmap)ResourceManager.GetObject("BeamSpread", Culture); } }
        internal static Bitmap BeamsetBarBG { get { return (Bitmap)ResourceManager.GetObject("BeamsetBarBG", Culture); } }
        internal static Bitmap BeamsetVisible { get { return (Bitmap)ResourceManager.GetObject("BeamsetVisible", Culture); } }
        internal static Bitmap CloneBeamset { get { return (Bitmap)ResourceManager.GetObject("CloneBeamset", Culture); } }
        internal static Bitmap CloneProbe { get { return (Bitmap)ResourceManager.GetObject("CloneProbe", Culture); } }
        internal static Bitmap DeadZones { get { return (Bitmap)ResourceManager.GetObject("DeadZones", Culture); } }
        internal static Bitmap DefectAdd { get { return (Bitmap)ResourceManager.GetObject("DefectAdd", Culture); } }
        internal static Bitmap DefectDelete { get { return (Bitmap)ResourceManager.GetObject("DefectDelete", Culture); } }
        internal static Bitmap DefectDistance { get { return (Bitmap)ResourceManager.GetObject("DefectDistance", Culture); } }
        internal static Bitmap DefectTime { get { return (Bitmap)ResourceManager.GetObject("DefectTime", Culture); } }
        internal static Bitmap DefectVisible { get { return (Bitmap)ResourceManager.GetObject("DefectVisible", Culture); } }
        internal static Bitmap DimBeamExit { get { return (Bitmap)ResourceManager.GetObject("DimBeamExit", Culture); } }
        internal static Bitmap DimBeamInWedge { get { return (Bitmap)ResourceManager.GetObject("DimBeamInWedge", Culture); } }
        internal static Bitmap DimSurface { get { return (Bitmap)ResourceManager.GetObject("DimSurface", Culture); } }
        internal static Bitmap DimV { get { return (Bitmap)ResourceManager.GetObject("DimV", Culture); } }
        internal static Bitmap DocInfo { get { return (Bitmap)ResourceManager.GetObject("DocInfo", Culture); } }
        internal static Bitmap DrawBufferLevel { get { return (Bitmap)ResourceManager.GetObject("DrawBufferLevel", Culture); } }
        internal static Bitmap DrawFillColor { get { return (Bitmap)ResourceManager.GetObject("DrawFillColor", Culture); } }
        internal static Bitmap DrawLineColor { get { return (Bitmap)ResourceManager.GetObject("DrawLineColor", Culture); } }
        internal static Bitmap DrawTextColor { get { return (Bitmap)ResourceManager.GetObject("DrawTextColor", Culture); } }
        internal static Bitmap EditCopy { get { return (Bitmap)ResourceManager.GetObject("EditCopy", Culture); } }
        internal static Bitmap Edit_Redo { get { return (Bitmap)ResourceManager.GetObject("Edit_Redo", Culture); } }
        internal static Bitmap FileExit { get { return (Bitmap)ResourceManager.GetObject("FileExit", Culture); } }
        internal static Bitmap FileOpen { get { return (Bitmap)ResourceManager.GetObject("FileOpen", Culture); } }
        internal static Bitmap FilePageSetup { get { return (Bitmap)ResourceManager.GetObject("FilePageSetup", Culture); } }
        internal static Bitmap FilePreview { get { return (Bitmap)ResourceManager.GetObject("FilePreview", Culture); } }
        internal static Bitmap FileSave { get { return (Bitmap)ResourceManager.GetObject("FileSave", Culture); } }
        internal static Bitmap FocusD { get { return (Bitmap)ResourceManager.GetObject("FocusD", Culture); } }
        internal static Bitmap FocusDepth { get { return (Bitmap)ResourceManager.GetObject("FocusDepth", Culture); } }
        internal static Bitmap FocusH { get { return (Bitmap)ResourceManager.GetObject("FocusH", Culture); } }
        internal static Bitmap FocusHalfPath { get { return (Bitmap)ResourceManager.GetObject("FocusHalfPath", Culture); } }
        internal static Bitmap FocusN { get { return (Bitmap)ResourceManager.GetObject("FocusN", Culture); } }
        internal static Bitmap FocusNone { get { return (Bitmap)ResourceManager.GetObject("FocusNone", Culture); } }
        internal static Bitmap FocusP { get { return (Bitmap)ResourceManager.GetObject("FocusP", Culture); } }
        internal static Bitmap FocusProjection { get { return (Bitmap)ResourceManager.GetObject("FocusProjection", Culture); } }
        internal static Bitmap HASP { get { return (Bitmap)ResourceManager.GetObject("HASP", Culture); } }
        internal static Bitmap HalfSkip { get { return (Bitmap)ResourceManager.GetObject("HalfSkip", Culture); } }
        internal static Bitmap Help { get { return (Bitmap)ResourceManager.GetObject("Help", Culture); } }
        internal static Bitmap ImportTransducer { get { return (Bitmap)ResourceManager.GetObject("ImportTransducer", Culture); } }
        internal static Bitmap ImportWedge { get { return (Bitmap)ResourceManager.GetObject("ImportWedge", Culture); } }
        internal static Bitmap Keyword { get { return (Bitmap)ResourceManager.GetObject("Keyword", Culture); } }
        internal static Bitmap NearField { get { return (Bitmap)ResourceManager.GetObject("NearField", Culture); } }
        internal static Bitmap PieceComplex { get { return (Bitmap)ResourceManager.GetObject("PieceComplex", Culture); } }
        internal static Bitmap PieceIDOD { get { return (Bitmap)ResourceManager.GetObject("PieceIDOD", Culture); } }
        internal static Bitmap PieceSimple { get { return (Bitmap)ResourceManager.GetObject("PieceSimple", Culture); } }
        internal static Bitmap PinID { get { return (Bitmap)ResourceManager.GetObject("PinID", Culture); } }
        internal static Bitmap PinNone { get { return (Bitmap)ResourceManager.GetObject("PinNone", Culture); } }
        internal static Bitmap PinOD { get { return (Bitmap)ResourceManager.GetObject("PinOD", Culture); } }
        internal static Bitmap Print { get { return (Bitmap)ResourceManager.GetObject("Print", Culture); } }
        internal static Bitmap ProbeAngle { get { return (Bitmap)ResourceManager.GetObject("ProbeAngle", Culture); } }
        internal static Bitmap ProbeDelete { get { return (Bitmap)ResourceManager.GetObject("ProbeDelete", Culture); } }
        internal static Bitmap ProbeOpen { get { return (Bitmap)ResourceManager.GetObject("ProbeOpen", Culture); } }
        internal static Bitmap ProbePCS { get { return (Bitmap)ResourceManager.GetObject("ProbePCS", Culture); } }
        internal static Bitmap ProbePartNumber { get { return (Bitmap)ResourceManager.GetObject("ProbePartNumber", Culture); } }
        internal static Bitmap ProbePosition { get { return (Bitmap)ResourceManager.GetObject("ProbePosition", Culture); } }
        internal static Bitmap ProbePositionElevation { get { return (Bitmap)ResourceManager.GetObject("ProbePositionElevation", Culture); } }
        internal static Bitmap ProbeSave { get { return (Bitmap)ResourceManager.GetObject("ProbeSave", Culture); } }
        internal static Bitmap ProbeTopPosition { get { return (Bitmap)ResourceManager.GetObject("ProbeTopPosition", Culture); } }
        internal static Bitmap ProbeVisible { get { return (Bitmap)ResourceManager.GetObject("ProbeVisible", Culture); } }
        internal static Bitmap Rename { get { return (Bitmap)ResourceManager.GetObject("Rename", Culture); } }
        internal static Bitmap Report { get { return (Bitmap)ResourceManager.GetObject("Report", Culture); } }
        internal static Bitmap ReportFavorite { get { return (Bitmap)ResourceManager.GetObject("ReportFavorite", Culture); } }
        internal static Bitmap TipPitchCatch { get { return (Bitmap)ResourceManager.GetObject("TipPitchCatch", Culture); } }
        internal static Bitmap TipRefExitWeld { get { return (Bitmap)ResourceManager.GetObject("TipRefExitWeld", Culture); } }
        internal static Bitmap TipRefSurfaceDistance { get { return (Bitmap)ResourceManager.GetObject("TipRefSurfaceDistance", Culture); } }
        internal static Bitmap TipRefVPath { get { return (Bitmap)ResourceManager.GetObject("TipRefVPath", Culture); } }
        internal static Bitmap TipRefWedgeExit { get { return (Bitmap)ResourceManager.GetObject("TipRefWedgeExit", Culture); } }
        internal static Bitmap TipRefWeldAngle { get { return (Bitmap)ResourceManager.GetObject("TipRefWeldAngle", Culture); } }
        internal static Bitmap TipTransFrequency { get { return (Bitmap)ResourceManager.GetObject("TipTransFrequency", Culture); } }
        internal static Bitmap TipTransGap { get { return (Bitmap)ResourceManager.GetObject("TipTransGap", Culture); } }
        internal static Bitmap TipTransPassiveWidth { get { return (Bitmap)ResourceManager.GetObject("TipTransPassiveWidth", Culture); } }
        internal static Bitmap TipTransPitch { get { return (Bitmap)ResourceManager.GetObject("TipTransPitch", Culture); } }
        internal static Bitmap TipTransTotalAperature { get { return (Bitmap)ResourceManager.GetObject("TipTransTotalAperature", Culture); } }
        internal static Bitmap TipTransWidth { get { return (Bitmap)ResourceManager.GetObject("TipTransWidth", Culture); } }
        internal static Bitmap TipVelocityCompression { get { return (Bitmap)ResourceManager.GetObject("TipVelocityCompression", Culture); } }
        internal static Bitmap TipVelocitySheer { get { return (Bitmap)ResourceManager.GetObject("TipVelocitySheer", Culture); } }
        internal static Bitmap TipWedgeDimAngle { get { return (Bitmap)ResourceManager.GetObject("TipWedgeDimAngle", Culture); } }
        internal static Bitmap TipWedgeDimHeight { get { return (Bitmap)ResourceManager.GetObject("TipWedgeDimHeight", Culture); } }
        internal static Bitmap TipWedgeDimInset { get { return (Bitmap)ResourceManager.GetObject("TipWedgeDimInset", Culture); } }
        internal static Bitmap TipWedgeDimLength { get { return (Bitmap)ResourceManager.GetObject("TipWedgeDimLength", Culture); } }
        internal static Bitmap TipWedgeDimWidth { get { return (Bitmap)ResourceManager.GetObject("TipWedgeDimWidth", Culture); } }
        internal static Bitmap TipWedgeDimX { get { return (Bitmap)ResourceManager.GetObject("TipWedgeDimX", Culture); } }
        internal static Bitmap TipWedgeDimXt { get { return (Bitmap)ResourceManager.GetObject("TipWedgeDimXt", Culture); } }
        internal static Bitmap TipWedgeDimZ { get { return (Bitmap)ResourceManager.GetObject("TipWedgeDimZ", Culture); } }
        internal static Bitmap To { get { return (Bitmap)ResourceManager.GetObject("To", Culture); } }
        internal static Bitmap Tranducer { get { return (Bitmap)ResourceManager.GetObject("Tranducer", Culture); } }
        internal static Bitmap TransducerOpen { get { return (Bitmap)ResourceManager.GetObject("TransducerOpen", Culture); } }
        internal static Bitmap TransducerSave { get { return (Bitmap)ResourceManager.GetObject("TransducerSave", Culture); } }
        internal static Bitmap TrasnducerPartNumber { get { return (Bitmap)ResourceManager.GetObject("TrasnducerPartNumber", Culture); } }
        internal static Bitmap Velocity { get { return (Bitmap)ResourceManager.GetObject("Velocity", Culture); } }
        internal static Bitmap VelocityCompression { get { return (Bitmap)ResourceManager.GetObject("VelocityCompression", Culture); } }
        internal static Bitmap VelocityShear { get { return (Bitmap)ResourceManager.GetObject("VelocityShear", Culture); } }
        internal static Bitmap Visible { get { return (Bitmap)ResourceManager.GetObject("Visible", Culture); } }
        internal static Bitmap Wedge { get { return (Bitmap)ResourceManager.GetObject("Wedge", Culture); } }
        internal static Bitmap WedgeOpen { get { return (Bitmap)ResourceManager.GetObject("WedgeOpen", Culture); } }
        internal static Bitmap WedgeSave { get { return (Bitmap)ResourceManager.GetObject("WedgeSave", Culture); } }
        internal static Bitmap WeldRefAngle { get { return (Bitmap)ResourceManager.GetObject("WeldRefAngle", Culture); } }
        internal static Bitmap WeldType1 { get { return (Bitmap)ResourceManager.GetObject("WeldType1", Culture); } }
        internal static Bitmap WeldType2 { get { return (Bitmap)ResourceManager.GetObject("WeldType2", Culture); } }
        internal static Bitmap WeldType3 { get { return (Bitmap)ResourceManager.GetObject("WeldType3", Culture); } }
        internal static Bitmap WeldType4 { get { return (Bitmap)ResourceManager.GetObject("WeldType4", Culture); } }
        internal static Bitmap WeldType5 { get { return (Bitmap)ResourceManager.GetObject("WeldType5", Culture); } }
        internal static Bitmap WeldType6 { get { return (Bitmap)ResourceManager.GetObject("WeldType6", Culture); } }
        internal static Bitmap WeldTypeJ { get { return (Bitmap)ResourceManager.GetObject("WeldTypeJ", Culture); } }
        internal static Bitmap WeldTypeJPlus { get { return (Bitmap)ResourceManager.GetObject("WeldTypeJPlus", Culture); } }
        internal static Bitmap WeldTypeK { get { return (Bitmap)ResourceManager.GetObject("WeldTypeK", Culture); } }
        internal static Bitmap WeldTypeV { get { return (Bitmap)ResourceManager.GetObject("WeldTypeV", Culture); } }
        internal static Bitmap Zoom { get { return (Bitmap)ResourceManager.GetObject("Zoom", Culture); } }
        internal static Bitmap beamLinear { get { return (Bitmap)ResourceManager.GetObject("beamLinear", Culture); } }
        internal static Bitmap beamLinearSpread { get { return (Bitmap)ResourceManager.GetObject("beamLinearSpread", Culture); } }
        internal static Bitmap beamReference { get { return (Bitmap)ResourceManager.GetObject("beamReference", Culture); } }
        internal static Bitmap beamRenderCoverage { get { return (Bitmap)ResourceManager.GetObject("beamRenderCoverage", Culture); } }
        internal static Bitmap beamRenderGradient { get { return (Bitmap)ResourceManager.GetObject("beamRenderGradient", Culture); } }
        internal static Bitmap beamRenderSolid { get { return (Bitmap)ResourceManager.GetObject("beamRenderSolid", Culture); } }
        internal static Bitmap beamSectorial { get { return (Bitmap)ResourceManager.GetObject("beamSectorial", Culture); } }
        internal static Bitmap tofdCrossOver { get { return (Bitmap)ResourceManager.GetObject("tofdCrossOver", Culture); } }
        internal static Bitmap tofdResolution { get { return (Bitmap)ResourceManager.GetObject("tofdResolution", Culture); } }
        internal static string DBDropKFactorSquare { get { return ResourceManager.GetString("DBDropKFactorSquare", Culture); } }
        internal static string Material { get { return ResourceManager.GetString("Material", Culture); } }
        internal static string InfoConventional { get { return ResourceManager.GetString("InfoConventional", Culture); } }
        internal static string InfoPA { get { return ResourceManager.GetString("InfoPA", Culture); } }
        internal static string InfoTOFD { get { return ResourceManager.GetString("InfoTOFD", Culture); } }
    }
}
