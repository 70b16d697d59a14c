/*
 * Maps one DCDCConverterModel onto a fixed set of converter-diagram controls: image controls get
 * an ImageIndex, while labels and load panels get a Visible flag. The update method is the single
 * entry point and fans the model out to the per-control helpers. Images depend on the converter's
 * Connected flag, its OutputType and HasOutputB, and DisplayStatus picks the image. Labels and
 * load panels are switched through PerformSafely. The controls are captured once in the
 * constructor and only mutated afterwards.
 */
using System;
using Melmetix.Core.Entity;
using Melmetix.Core.Model;
using Melmetix.Util;
using Melmetix.MonitorControlLibrary;
using System.Windows.Forms;

namespace Melmetix.Core.UI
{
    public class ConverterControlUtil
    {
        /// <summary>
        /// The converter box and the three line images are null-checked before use and may be
        /// absent. The output arrows, labels and load panels are used unchecked and must be
        /// non-null.
        /// </summary>
        MonitorImageControl monitorConverterBox;
        MonitorImageControl monitorOutputA;
        MonitorImageControl monitorOutputB;
        MonitorImageControl monitorOutputLineA;
        MonitorImageControl monitorOutputLineB;
        MonitorImageControl monitorOutputLineB2A;

        Label labelOutputA;
        Label labelOutputB;
        LoadInfoControl loadInfoA;
        LoadInfoControl loadInfoB;

        public ConverterControlUtil(MonitorImageControl monitorConverterBox, MonitorImageControl monitorOutputA,
            MonitorImageControl monitorOutputB, MonitorImageControl monitorOutputLineA, MonitorImageControl monitorOutputLineB, 
            MonitorImageControl monitorOutputLineB2A, Label labelOutputA, Label labelOutputB, LoadInfoControl loadInfoA, LoadInfoControl loadInfoB)
        {
            this.monitorConverterBox = monitorConverterBox;
            this.monitorOutputA = monitorOutputA;
            this.monitorOutputB = monitorOutputB;
            this.monitorOutputLineA = monitorOutputLineA;
            this.monitorOutputLineB = monitorOutputLineB;
            this.monitorOutputLineB2A = monitorOutputLineB2A;
            this.labelOutputA = labelOutputA;
            this.labelOutputB = labelOutputB;
            this.loadInfoA = loadInfoA;
            this.loadInfoB = loadInfoB;
        }

        /// <summary>
        /// The value must be a DCDCConverterModel. Another type throws InvalidCastException, and
        /// null throws on reading Converter. The B-line helper serves both the horizontal B line
        /// and the B-to-A connector, so both always show the same state.
        /// </summary>
        public void update(object value)
        {
            DCDCConverterModel model = (DCDCConverterModel)value;
            DCDCConverter converter = model.Converter;
            updateConverterBox(model);
            updateOutputArrowA(model);
            updateOutputArrowB(model);
            updateOutputALine(monitorOutputLineA, model);
            updateOutputBLines(monitorOutputLineB, model);
            updateOutputBLines(monitorOutputLineB2A, model);
            updateOutputALabel(converter);
            updateOutputBLabel(converter);
            updateLoadInfoA(converter);
            updateLoadInfoB(converter);
        }

        private void updateConverterBox(DCDCConverterModel model)
        {
            if (monitorConverterBox != null)
            {
                monitorConverterBox.update(new ImageIndex(model, true));
            }
        }

        public void updateArrow(MonitorImageControl arrow, DCDCConverterModel model)
        {
            arrow.update(new ImageIndex(model, true));
        }

        private void updateOutputArrowA(DCDCConverterModel model)
        {
            updateArrow(monitorOutputA, model);
            monitorOutputA.Visible = visibleOutputA(model.Converter);
        }

        /// <summary>
        /// Shared by arrow A, label A and load panel A so the three stay in step. Output A shows
        /// only when connected with OutputType ONE or TWO; MERGED hides it.
        /// </summary>
        private bool visibleOutputA(DCDCConverter converter)
        {
            OutputType outputType = converter.OutputType;
            return converter.Connected && (outputType == OutputType.TWO || outputType == OutputType.ONE);
        }

        private void updateOutputArrowB(DCDCConverterModel model)
        {
            // The arrow carries an image only when the converter has output B, and then only while
            // connected, as ImageIndex requires.
            monitorOutputB.update(new ImageIndex(model, model.Converter.HasOutputB));
        }

        private void updateOutputALine(MonitorImageControl line, DCDCConverterModel model)
        {
            if (line != null)
            {
                // The A line gets an image only in MERGED mode, the case where visibleOutputA
                // hides arrow A.
                line.update(new ImageIndex(model, model.Converter.OutputType == OutputType.MERGED));
            }
        }

        private void updateOutputBLines(MonitorImageControl line, DCDCConverterModel model)
        {
            if (line != null)
            {
                // Inverse of the B arrow: these lines get an image only when output B is absent.
                line.update(new ImageIndex(model, !model.Converter.HasOutputB));
            }
        }

        private void updateOutputALabel(DCDCConverter converter)
        {
            labelOutputA.PerformSafely(() => { labelOutputA.Visible = visibleOutputA(converter); });
        }

        private void updateOutputBLabel(DCDCConverter converter)
        {
            labelOutputB.PerformSafely(() => { labelOutputB.Visible = converter.Connected && converter.HasOutputB; });
        }

        /// <summary>
        /// Unlike the output panels, this only checks Connected and does not look at the output
        /// configuration.
        /// </summary>
        public void updateInputInfo(LoadInfoControl info, DCDCConverter converter)
        {
            info.PerformSafely(() => { info.Visible = converter.Connected; });
        }

        public void updateLoadInfoA(DCDCConverter converter)
        {
            loadInfoA.PerformSafely(() => { loadInfoA.Visible = visibleOutputA(converter); });
        }

        private void updateLoadInfoB(DCDCConverter converter)
        {
            loadInfoB.PerformSafely(() => { loadInfoB.Visible = converter.Connected && converter.HasOutputB; });
        }

        /// <summary>
        /// Wraps the image choice in an object whose Index property matches the MonitorItemName
        /// "Index" the designer sets on each image control.
        /// </summary>
        private class ImageIndex
        {
            Option<int> index;
            
            /// <summary>
            /// Example: connected with displayIfConnected true gives Some((int)DisplayStatus).
            /// Connected with false, or disconnected with either flag, gives None. The designer
            /// gives the converter box DefaultIndexIfValueIsNone 4 with HiddenIfValueIsNone false,
            /// and the arrows and lines HiddenIfValueIsNone true.
            /// </summary>
            public ImageIndex(DCDCConverterModel model, bool displayIfConnected)
            {
                if (model.Converter.Connected)
                {
                    if (displayIfConnected)
                    {
                        int i = (int)model.DisplayStatus;
                        index = Option<int>.Some(i);
                        return;
                    }
                }
                index = Option<int>.None();
            }

            public Option<int> Index { get { return index; } }
        }
    }
}
