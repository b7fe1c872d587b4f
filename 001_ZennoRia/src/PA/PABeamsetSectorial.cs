/*
 * Models a sectorial phased-array beamset, where one fixed aperture of transducer elements fires
 * NumBeams beams whose angles step evenly from AngleMin to AngleMax. It checks and shrinks the
 * aperture to fit the transducer, and takes near-field and beam-spread ranges from the two extreme
 * angles. RenderToLayer sets the focus reference line and the shared beam service's wedge face
 * first, then draws the beam fan, spread envelope, buffer and markers onto an esgLayer. The two
 * angles are written to XML next to the base attributes, read back only when the type tag matches,
 * and copied on Clone.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ESGraphics3;
using ZennoRia.Properties;
using iccLibrary;

namespace ZennoRia.PA {
	/// <summary>
	/// Beamset, Sectorial
	/// </summary>
	public class PABeamsetSectorial:PABeamset {
		/// <summary>
		/// The beams are spread from AngleMin up to AngleMax, so the defaults give a 30-wide fan.
		/// </summary>
		public float AngleMax = 75;
		public float AngleMin = 45;

		public PABeamsetSectorial():base() {
			this.Label = "Sectorial";
			// With the default angles, 32 beams are spaced (75 - 45) / 31, about 0.968 apart.
			this.NumBeams = 32;
		}

		public PABeamsetSectorial(Piece thePiece, PAProbe theProbe):base(thePiece, theProbe) {
			this.Label = "Sectorial";
			this.NumBeams = 32;
			// Only this constructor sets Coverage; the parameterless one keeps the base render
			// style.
			this.RenderStyle = BeamRenderStyle.Coverage;
		}

		public override Bitmap Glyph {
			get {
				return Resources.beamSectorial;
			}
		}

		// Does the beamset fit within the elements of the transducer?
		public override bool IsValid() {
			// Compares the last element reached by the aperture with the element count.
			if (this.StartElement + this.ApertureElements - 1 > Probe.Transducer.TotalElements) {
				// Example: StartElement 5 with ApertureElements 16 reaches element 20, which is
				// invalid on a 16-element transducer.
				return false;
			} else {
				return true;
			}
		}

		// Parameters have changed, so some corrections are necessary.
		public override void MakeBeamsetFitTransducer() {
			int MaxElement = Probe.Transducer.TotalElements;
			if (this.LastElementUsed <= MaxElement) {
				return;
			}
			// The aperture shrinks one element at a time and never below 2, while StartElement is
			// never moved. Example: 16 elements, start 10, aperture 16 reaches 25, and the loop
			// stops at aperture 7, which reaches 16.
			while (this.ApertureElements > 2) {
				this.ApertureElements--;
				if (this.LastElementUsed <= MaxElement) {
					return;
				}
			}
		}

		// Every beam fires the same aperture, so its last element is the last one used.
		public override int LastElementUsed {
			get {
				return (int)(this.StartElement + this.ApertureElements - 1);
			}
		}

		// Find the first beam's exit element.
		public float FirstBeamCenter {
			get {
				// Element numbers start at 1, so start 1 with aperture 16 gives 1 + 7.5 = 8.5, the
				// middle of the aperture. The loop in RenderToLayer fires every beam from this
				// same point.
				return (float)(this.StartElement + (this.ApertureElements - 1) / 2f);
			}
		}

		/// The near field ranges with beam angle (beams are not centered in the transducer like with a linear beamsets).
		/// Calculate the range of values first.
		public float NearFieldMin {
			get {
				// Only the two extreme angles are evaluated, and the smaller near zone is kept.
				double Value1 = NearZoneCorrected(this.BeamExitDistance(this.FirstBeamCenter, this.AngleMin));
				double Value2 = NearZoneCorrected(this.BeamExitDistance(this.FirstBeamCenter, this.AngleMax));
				if (Value1 < Value2) {
					return (float)Value1;
				} else {
					return (float)Value2;
				}
			}
		}

		public float NearFieldMax {
			get {
				double Value1 = NearZoneCorrected(this.BeamExitDistance(this.FirstBeamCenter, this.AngleMin));
				double Value2 = NearZoneCorrected(this.BeamExitDistance(this.FirstBeamCenter, this.AngleMax));
				if (Value1 > Value2) {
					return (float)Value1;
				} else {
					return (float)Value2;
				}
			}
		}

		public float NearFieldMinIN {
			get {
				// Dividing by 25.4 converts millimetres to inches.
				return (float)(this.NearFieldMin / 25.4f);
			}
		}

		public float NearFieldMaxIN {
			get {
				return (float)(this.NearFieldMax / 25.4f);
			}
		}

		public float BeamSpreadPieceMin {
			get {
				return (float)this.BeamSpreadPiece(this.AngleMin);
			}
		}

		public float BeamSpreadPieceMax {
			get {
				return (float)this.BeamSpreadPiece(this.AngleMax);
			}
		}

		public float BeamDeviation {
			get {
				return (float)((this.AngleMax - this.AngleMin) / ((float)(this.NumBeams - 1)));
			}
		}

		public void RenderElementUsage(esgLayer Layer) {
			int ElementHeight = 5;
			esgRectangle r;
			esgText t;
			int Last = Probe.Transducer.TotalElements;
			// Rectangle k spans k*pitch to k*pitch + width, 5 units below zero, and elements
			// inside the aperture get the darker fill.
			for (int k = 1; k <= Last; k++) {
				r = new esgRectangle((double)(k * Probe.Transducer.ElementPitch), 0, (double)(k * Probe.Transducer.ElementPitch + Probe.Transducer.ElementWidth), -ElementHeight);
				r.Color = Color.DarkGray;
				if (k >= this.StartElement && k <= this.StartElement + this.ApertureElements - 1) {
					r.FillStyle = new SolidBrush(Color.LightSlateGray);
				} else {
					r.FillStyle = new SolidBrush(Color.Gainsboro);
				}
				Layer.Add(r);
			}

			t = new esgText(Color.Black, (double)(Last * Probe.Transducer.ElementPitch + Probe.Transducer.ElementPitch), 0, Last.ToString());
			t.Alignment = TextAlignmentEnum.taMiddleLeft;
			t.Scale = 0.3f;
			Layer.Add(t);

			t = new esgText(Color.Black, (double)Probe.Transducer.ElementPitch, 0, "1");
			t.Alignment = TextAlignmentEnum.taMiddleRight;
			t.Scale = 0.3f;
			Layer.Add(t);
		}

		public override void RenderToLayer(esgLayer Layer) {
			esgLayer BeamGraphics = new esgLayer();
			// Hide the beamset if settings state that it should be hidden.
			if (!this.DisplayOnDrawing) {
				return;
			}

			this._lineFocusReference = this.Probe.Wedge.ConstructFocusReferenceLine(this.FocusType, this.FocusLength);
			Program.srvBeam.WedgeFace = this.Probe.Wedge.WedgeFace();

			// Any exception thrown below is swallowed, leaving whatever was already added to
			// Layer.
			try {
				// The extreme beams are calculated first, and if either returns null nothing is
				// drawn.
				esgPolyline line2 = this.CalculateBeam(this.FirstBeamCenter, this.NumSkips, this.AngleMin);
				if (line2 == null) {
					return;
				}

				esgPolyline line3 = this.CalculateBeam(this.FirstBeamCenter, this.NumSkips, this.AngleMax);

				if (line3 == null) {
					return;
				}

				esgPolyline beamUpper, beamLower;
				if (this.ShowBeamSpread) {
					// The AngleMin beam is offset to one side and the AngleMax beam to the other.
					// Multiplying by Wedge.Flip swaps the sides for a flipped wedge.
					beamUpper = Program.srvBeam.BeamSpreadOffset(ref line2, -this.BeamSpreadWedge * this.Probe.Wedge.Flip, -this.BeamSpreadPiece(this.AngleMin) * this.Probe.Wedge.Flip);
					beamLower = Program.srvBeam.BeamSpreadOffset(ref line3, this.BeamSpreadWedge * this.Probe.Wedge.Flip, this.BeamSpreadPiece(this.AngleMax) * this.Probe.Wedge.Flip);
					BeamGraphics.Add(beamUpper);
					BeamGraphics.Add(beamLower);
					// The fill alpha scales with BufferLevel, so 100 gives 55 and 50 gives 27.
					int alpha = (int)(55f * (this.BufferLevel / 100f));
					Program.srvBeam.FillBeamBounrary(Layer, beamUpper, beamLower, alpha);
				}
				Color[] usedColors = ColorSpectrum.BlendColors(this.BeamColorStart, this.BeamColorEnd, this.NumBeams);
				float deviation = this.BeamDeviation;
				esgPolyline[] theLines = new esgPolyline[this.NumBeams];
				for (int k = 0; k <= this.NumBeams - 1; k++) {
					// With k = 31 of 32 beams, the angle is 45 + 31 * 0.968, which lands on
					// AngleMax.
					float angle = this.AngleMin + (deviation * k);
					theLines[k] = this.CalculateBeam(this.StartElement + (this.ApertureElements-1) / 2f, this.NumSkips, angle);
					// Color is set only on a beam that was calculated.
					if (theLines[k] != null) {
						theLines[k].Color = usedColors[k];
						BeamGraphics.Add(theLines[k]);
						if (this.ShowNearField) {
							BeamGraphics.Add(Program.srvBeam.NearFieldBeam(ref theLines[k], NearZoneCorrected(theLines[k].FirstSegment().Length)));
						}
					}
					// This runs once per iteration, whether or not the beam was calculated.
					AddGateMarkerToBeam(Layer);
				}
				// The buffer is bounded by the first aperture element at AngleMin and the last
				// aperture element at AngleMax.
				AddLinearBufferToLayer(Layer, this.CalculateBeam(this.StartElement, this.NumSkips, this.AngleMin), this.CalculateBeam(this.StartElement + this.ApertureElements - 1, this.NumSkips, this.AngleMax));

				// First option: How to execute beam coloration: GradientBeam | ColorList | SingleColor
				if (this.RenderStyle == BeamRenderStyle.GradientBeam) {
					// Beams are collected in BeamGraphics rather than Layer, so that the chosen
					// colorer receives them before they reach Layer.
					GradientBeamColorer(BeamGraphics, Layer, this.BeamColorStart, this.BeamColorEnd);
				} else if (this.RenderStyle == BeamRenderStyle.ColorList) {
					ColorListBeamColorer(BeamGraphics, Layer, this.BeamColorStart, this.BeamColorEnd);
				} else {
					// Add the beams to the layer.
					BeamGraphics.CopyGraphicsToLayer(Layer);
				}

				// Assign the Focus Depth Marks for all of the beams right at the end.
				for (int k = 0; k < this.NumBeams; k++) {
					// Entries of theLines may be null where CalculateBeam failed.
					AddFocusDepthMarkerToBeam(Layer, theLines[k]);
				}
			} catch {
			}
		}

		public override XmlElement BuildXMLNode(XmlDocument doc) {
			XmlElement node = base.BuildXMLBaseNode(doc);
			// ParseXMLNode compares against this tag before reading anything.
			iccXML.AddAttribute(node, "BeamsetType", "utBeamsetSectorial");
			iccXML.AddAttribute(node, "AngleMin", AngleMin);
			iccXML.AddAttribute(node, "AngleMax", AngleMax);
			return node;
		}

		public override void ParseXMLNode(XmlElement node) {
			try {
				// A node with another tag leaves the object unchanged.
				if (string.Compare(iccXML.GetAttribute(node, "BeamsetType"), "utBeamsetSectorial") == 0) {
					ParseXMLBaseNode(node);
					AngleMin = iccXML.GetAttributeFloat(node, "AngleMin");
					AngleMax = iccXML.GetAttributeFloat(node, "AngleMax");
				}
			} catch {
			}
		}

		public override PABeamset Clone() {
			PABeamsetSectorial theClone = new PABeamsetSectorial(this.Piece, this.Probe);
			// The angles are assigned after Copy, which takes only a PABeamset.
			theClone.Copy(this);
			theClone.AngleMin = this.AngleMin;
			theClone.AngleMax = this.AngleMax;
			return theClone;
		}

		public override string BuildVRML() {
			esgLayer layer = new esgLayer();
			// A hidden beamset renders nothing, so the extruded layer is empty.
			this.RenderToLayer(layer);
			layer.LabelGraphics("Sectorial Beamset");
			return VRML.ExtrudeLayer(layer, 0.1f, false);
		}
	}
}
