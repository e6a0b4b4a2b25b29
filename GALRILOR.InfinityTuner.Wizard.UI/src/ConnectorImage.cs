/*
 * A user control that shows one of three connector layouts cut from a single shared bitmap
 * resource and can paint a filled rectangle over a chosen pin. ShowConnector must run first: it
 * picks and places the picture, records the connector type and clears any highlight. HighlightPin
 * parses a pin name such as "C1-5" and calls the calculation for the stored connector type. That
 * calculation sets _highlightPinLoc, _pinSize and the label text, and ConnectorImage_Paint reads
 * those fields to fill the rectangle. The _rotatedView flag chooses between two coordinate
 * formulas, and RotateConnector switches the geometry fields over to the rotated layout.
 */
namespace GALRILOR.InfinityTuner.Wizard.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ConnectorImage : UserControl
    {
        /// <summary>
        /// Name last passed to ShowConnector. HighlightPin compares it with "Zuma" and "Venice"
        /// only, and any other value, including null, falls through to the Havasu calculation.
        /// </summary>
        private string _connectorType;
        /// <summary>
        /// Top-left corner of the highlight rectangle in control coordinates, written by the
        /// Calculate methods and read by ConnectorImage_Paint.
        /// </summary>
        private Point _highlightPinLoc;
        /// <summary>
        /// Pixel position of pin 1 within each connector's part of the image. The calculations add
        /// the matching offset to turn it into a control coordinate.
        /// </summary>
        private Point _pointZuma_C1_1 = new Point(228, 268);
        private Point _pointZuma_C2_1 = new Point(55, 256);
        private Point _pointVenice_C1_1 = new Point(404, 268);
        private Point _pointHavasu_C1_1 = new Point(51, 268);
        /// <summary>
        /// Size of the highlight rectangle. Ordinary pins get 13x10 (10x13 when rotated), and Zuma
        /// and Havasu pins above 72 get 30x30.
        /// </summary>
        private Size _pinSize;
        /// <summary>
        /// Horizontal pin pitch, vertical pin pitch and the extra gap between the second and third
        /// row or column. The unrotated formulas step by _pointHeight - 1 vertically.
        /// </summary>
        private int _pointLength = 13;
        private int _pointHeight = 11;
        private int _spaceBetweenRows = 10;
        private bool _drawHighlight;
        private Color _highlightPinColor;
        /// <summary>
        /// Picture box locations set by ShowConnector, also added into every pin coordinate.
        /// Venice's negative X shifts the full image left, so image x 404 lands at control x 54.
        /// </summary>
        private Point _offsetZuma = new Point(25, 5);
        private Point _offsetVenice = new Point(-350, 5);
        private Point _offsetHavasu = new Point(25, 5);
        /// <summary>
        /// Label position shared by all three connectors; RotateConnector moves it.
        /// </summary>
        private Point _offsetLabel = new Point(5, 407);
        private bool _rotatedView;

        /// <summary> 
        /// Default constructor for ConnectorImage.
        /// </summary>
        public ConnectorImage()
        {
            InitializeComponent();
            // The highlight colour defaults to the system selection colour and can be changed
            // through HighlightBackgroundColor.
            _highlightPinColor = SystemColors.Highlight;
        }

        /// <summary>
        /// Sets the x,y points according to the connector table end connector style.
        /// </summary>
        internal void SetAsPinOutConnector()
        {
            // Resets only the pitch values to their initial numbers. The pin-1 points, offsets and
            // _rotatedView are left as they are, so a rotated layout keeps its rotated positions.
            _pointLength = 13;
            _pointHeight = 11;
            _spaceBetweenRows = 10;
        }

        /// <summary>
        /// Shows the given connector.
        /// </summary>
        /// <param name="connector">Zuma, Venice or Havasu</param>
        internal void ShowConnector(string connector)
        {
            // Clearing the flag first keeps a highlight computed for the previous connector from
            // being painted over the new image.
            _drawHighlight = false;
            // Returns before _connectorType is updated, so a null or empty name leaves the
            // previous connector type in effect.
            if (string.IsNullOrEmpty(connector)) return;
            switch (connector)
            {
                case "Zuma":
                    // Copies the resource into a new bitmap and crops the left 345x400 region,
                    // which holds the Zuma drawing.
                    Bitmap bitmap = new Bitmap(Properties.Resources.connectors_all1);
                    var zumaRect = new Rectangle(0, 0, 345, 400);
                    var cloned = bitmap.Clone(zumaRect, bitmap.PixelFormat);
                    pictureBoxConnectors.Image = cloned;
                    pictureBoxConnectors.Location = _offsetZuma;
                    labelC.Location = _offsetLabel;
                    // The label stays hidden until a pin is highlighted.
                    labelC.Visible = false;
                    break;
                case "Venice":
                    // Venice uses the whole image; the negative offset places its drawing inside
                    // the control's 371-pixel width.
                    pictureBoxConnectors.Image = Properties.Resources.connectors_all1;
                    pictureBoxConnectors.Location = _offsetVenice;
                    labelC.Location = _offsetLabel;
                    labelC.Visible = false;
                    break;
                case "Havasu":
                    Bitmap havasuBitmap = new Bitmap(Properties.Resources.connectors_all1);
                    // Havasu's crop starts at x 177 and is 168 wide, so it ends at x 345, the same
                    // right edge as the Zuma crop.
                    var havasuRect = new Rectangle(177, 0, 168, 400);
                    var havasuCloned = havasuBitmap.Clone(havasuRect, havasuBitmap.PixelFormat);
                    pictureBoxConnectors.Image = havasuCloned;
                    pictureBoxConnectors.Location = _offsetHavasu;
                    labelC.Location = _offsetLabel;
                    labelC.Visible = false;
                    break;
                default:
                    // An unrecognised name hides the picture box.
                    pictureBoxConnectors.Visible = false;
                    break;
            }
            // The name is stored even when it is unrecognised, so a later HighlightPin uses the
            // Havasu formulas for it.
            _connectorType = connector;
            Invalidate();
        }
        internal void HighlightPin(OutputOption outputOption)
        {
            // A null option clears the highlight and label the same way DeselectPin does.
            // Otherwise the pin name is handled by the string overload.
            if(outputOption == null)
            {
                labelC.Visible = false;
                _drawHighlight = false;
                Invalidate();
                pictureBoxConnectors.Invalidate();
            }
            else
                HighlightPin(outputOption.PinName);
        }

        /// <summary>
        /// This is when Pin out option has been selected. This method will format the point according to Connector type.
        /// </summary>
        /// <param name="pin">Selected pinName. Format example C1-1</param>
        internal void HighlightPin(string pin)
        {
            // Pin names must begin with "C"; anything else, or an empty name, removes the current
            // highlight instead.
            if(string.IsNullOrEmpty(pin) || !pin.StartsWith("C"))
            {
                DeselectPin();
                return;
            }
            // "C1-5" splits into "C1" and "5". Only the Zuma calculation uses the prefix to choose
            // between C1 and C2; Venice and Havasu ignore it.
            var pinSplit = pin.Split('-'); // C1-1
            // A name without a dash throws an index exception here, and a non-numeric part after
            // the dash throws a FormatException.
            var pinNum = Convert.ToInt32(pinSplit[1]);
            if (_connectorType == "Zuma")
            {
                CalculateZumaHighlightPin(pinSplit[0],pinNum);
            }
            else if (_connectorType == "Venice")
            {
                CalculateVeniceHighlightPin(pinNum);
            }
            else
            {
                CalculateHavasuHighlightPin(pinNum);
            }
            // Both the control and the picture box are invalidated so the new rectangle and label
            // are redrawn together.
            _drawHighlight = true;
            Invalidate();
            pictureBoxConnectors.Invalidate();
        }

        /// <summary>
        /// Hides the label and turns off the highlight flag, then repaints so the old rectangle
        /// disappears.
        /// </summary>
        internal void DeselectPin()
        {
            labelC.Visible = false;
            _drawHighlight = false;
            this.Invalidate();
            pictureBoxConnectors.Invalidate();
        }

        /// <summary>
        /// The _rotatedView guard makes this run only once, because RotateFlip changes the bitmap
        /// itself. It swaps pitch and height and replaces the Zuma and Venice pin-1 points and
        /// offsets; the Havasu values are left unchanged.
        /// </summary>
        private void RotateConnector()
        {
            if (_rotatedView)
                return;
            _pointLength = 10;
            _pointHeight = 13;
            _pointZuma_C1_1 = new Point(123, 55);
            _pointZuma_C2_1 = new Point(132, 228);
            _pointVenice_C1_1 = new Point(121, 405);
            _offsetZuma = new Point(5, 40);
            _offsetVenice = new Point(5, -337);
            _offsetLabel = new Point(10, -2);

            // The image is rotated in place and then assigned back to the picture box.
            var img = pictureBoxConnectors.Image;
            img.RotateFlip(RotateFlipType.Rotate90FlipNone);
            pictureBoxConnectors.Image = img;
           
            _rotatedView = true;
        }

        /// <summary>
        /// Rotated, pins run along X in four rows; unrotated, they run upward along Y in four
        /// columns. C1 has 16, 16, 20 and 20 pins, and pins above 72 get one fixed 30x30 spot. C2
        /// has 14 per row. Any prefix other than C1 or C2, such as "C3", throws.
        /// </summary>
        private void CalculateZumaHighlightPin(string pinName, int pinNum)
        {
            if (_rotatedView)
            {
                switch (pinName)
                {
                        case "C1":
                            if (pinNum < 17) //1-16
                            {
                                // Rotated example after RotateConnector, for pin C1-35 (third
                                // row): X = 123 + 5 + 2*10 = 148, Y = 55 + 40 + (2*13 + 10) = 131.
                                _highlightPinLoc = new Point(_pointZuma_C1_1.X + _offsetZuma.X + ((pinNum-1) * _pointLength), _pointZuma_C1_1.Y + _offsetZuma.Y);
                            }
                            else if (pinNum < 33)//17-32
                            {
                                _highlightPinLoc = new Point(_pointZuma_C1_1.X + _offsetZuma.X + ((pinNum - 17) * _pointLength), _pointZuma_C1_1.Y + _offsetZuma.Y + (_pointHeight));
                            }
                            else if (pinNum < 53)//33-52
                            {
                                _highlightPinLoc = new Point(_pointZuma_C1_1.X + _offsetZuma.X + ((pinNum - 33) * _pointLength), _pointZuma_C1_1.Y + _offsetZuma.Y + (2 * _pointHeight + _spaceBetweenRows)); //52
                            }
                            else if (pinNum < 73)//53-72
                            {
                                _highlightPinLoc = new Point(_pointZuma_C1_1.X + _offsetZuma.X + ((pinNum - 53) * _pointLength), _pointZuma_C1_1.Y + _offsetZuma.Y + (3 * _pointHeight + _spaceBetweenRows)); // 72
                            }
                            else
                            {                                                                                     
                                // Pins 73 and up share one spot to the right of the rows; with
                                // rotated values this is X = 225 + 123 - 55 + 5 = 298, Y = 95.
                                _highlightPinLoc = new Point(225 + _pointZuma_C1_1.X - 55 + _offsetZuma.X, _pointZuma_C1_1.Y + _offsetZuma.Y); // 73, 74, 75
                            }
                            labelC.Text = @"Selected Pin : C1 - " + pinNum.ToString();
                            labelC.Visible = true;
                            break;
                        case "C2":
                            if (pinNum < 15) //1-14
                            {
                                _highlightPinLoc = new Point(_pointZuma_C2_1.X + _offsetZuma.X + ((pinNum - 1) * _pointLength), _pointZuma_C2_1.Y + _offsetZuma.Y);
                            }
                            else if (pinNum < 29)
                            {
                                _highlightPinLoc = new Point(_pointZuma_C2_1.X + _offsetZuma.X + ((pinNum - 15) * _pointLength), _pointZuma_C2_1.Y + _offsetZuma.Y + (_pointHeight));
                            }
                            else if (pinNum < 43)
                            {
                                _highlightPinLoc = new Point(_pointZuma_C2_1.X + _offsetZuma.X + ((pinNum - 29) * _pointLength), _pointZuma_C2_1.Y + _offsetZuma.Y + (2 * _pointHeight + _spaceBetweenRows));
                            }
                            else if (pinNum < 57) //43-56
                            {
                                _highlightPinLoc = new Point(_pointZuma_C2_1.X + _offsetZuma.X + ((pinNum - 43) * _pointLength), _pointZuma_C2_1.Y + _offsetZuma.Y + (3 * _pointHeight + _spaceBetweenRows));
                            }
                            labelC.Text = @"Selected Pin : C2 - " + pinNum.ToString();
                            labelC.Visible = true;
                            break;
                        default:
                            throw new Exception("Invalid Pin Definition");
                    }

                // The rotated view uses a tall 10x13 rectangle to match the turned pins.
                _pinSize = pinNum > 72 ? new Size(30, 30) : new Size(10, 13);
            }
            else
            {
                switch (pinName)
                {
                    case "C1":
                        if (pinNum < 17) //1-16
                        {
                            // Unrotated example for C1-20 (second column): X = 228 + 25 + 13 =
                            // 266, Y = 268 + 5 - 3*10 = 243. Each further pin moves 10 pixels up.
                            _highlightPinLoc = new Point(_pointZuma_C1_1.X + _offsetZuma.X, _pointZuma_C1_1.Y + _offsetZuma.Y - ((pinNum-1)*(_pointHeight - 1)));
                        }
                        else if (pinNum < 33)//17-32
                        {
                            _highlightPinLoc = new Point(_pointZuma_C1_1.X + _offsetZuma.X + _pointLength, _pointZuma_C1_1.Y + _offsetZuma.Y - ((pinNum - 17) * (_pointHeight - 1)));
                        }
                        else if (pinNum< 53)//33-52
                        {
                            _highlightPinLoc = new Point(_pointZuma_C1_1.X + _offsetZuma.X + (2 * _pointLength + _spaceBetweenRows), _pointZuma_C1_1.Y + _offsetZuma.Y - ((pinNum - 33) * (_pointHeight - 1)));
                        }
                        else if (pinNum < 73)//53-72
                        {
                            _highlightPinLoc = new Point(_pointZuma_C1_1.X + _offsetZuma.X + (3 * _pointLength + _spaceBetweenRows), _pointZuma_C1_1.Y + _offsetZuma.Y - ((pinNum - 53) * (_pointHeight - 1))); 
                        }
                        else
                        {
                            // Pins 73 and up share the fixed spot (228 + 25, 76 + 5) = (253, 81).
                            _highlightPinLoc = new Point(228 + _offsetZuma.X, 76 + _offsetZuma.Y); // 73, 74, 75 
                        }
                        labelC.Text = @"Selected Pin : C1 - " + pinNum.ToString();
                        labelC.Visible = true;
                        break;
                    case "C2":
                        if (pinNum < 15) //1-14
                        {
                            _highlightPinLoc = new Point(_pointZuma_C2_1.X + _offsetZuma.X, _pointZuma_C2_1.Y + _offsetZuma.Y - ((pinNum- 1) * (_pointHeight - 1)));
                        }
                        else if (pinNum < 29)
                        {
                            _highlightPinLoc = new Point(_pointZuma_C2_1.X + _offsetZuma.X + _pointLength, _pointZuma_C2_1.Y + _offsetZuma.Y - ((pinNum - 15) * (_pointHeight - 1)));
                        }
                        else if (pinNum < 43)
                        {
                            _highlightPinLoc = new Point(_pointZuma_C2_1.X + _offsetZuma.X + (2 * _pointLength + _spaceBetweenRows), _pointZuma_C2_1.Y + _offsetZuma.Y - ((pinNum - 29) * (_pointHeight - 1)));
                        }
                        else if (pinNum < 57) //43-56
                        {
                            _highlightPinLoc = new Point(_pointZuma_C2_1.X + _offsetZuma.X + (3 * _pointLength + _spaceBetweenRows), _pointZuma_C2_1.Y + _offsetZuma.Y - ((pinNum - 43) * (_pointHeight-1)));
                        }
                        labelC.Text = @"Selected Pin : C2 - " + pinNum.ToString();
                        labelC.Visible = true;
                        break;
                    default:
                        throw new Exception("Invalid Pin Definition");
                }

                // The unrotated view uses a wide 13x10 rectangle.
                _pinSize = pinNum > 72 ? new Size(30, 30) : new Size(13, 10);
            }


            
        }

        /// <summary>
        /// Calculates the x y point of the connector pin to show a highlight
        /// </summary>
        /// <param name="pinNum">Pin Number to highlight</param>
        private void CalculateVeniceHighlightPin(int pinNum)
        {
            // Venice has four rows or columns of 20 pins (1-80). The label always shows C1 because
            // the prefix is not passed in, and the rectangle is always 13x10.
            if (_rotatedView)
            {
                if (pinNum < 21) //1-20
                {
                    _highlightPinLoc = new Point(_pointVenice_C1_1.X + _offsetVenice.X + ((pinNum - 1) * _pointLength), _pointVenice_C1_1.Y + _offsetVenice.Y);
                }
                else if (pinNum < 41)//21-40
                {
                    _highlightPinLoc = new Point(_pointVenice_C1_1.X + _offsetVenice.X + ((pinNum - 21) * _pointLength), _pointVenice_C1_1.Y + _offsetVenice.Y + (_pointHeight));
                }
                else if (pinNum < 61)//41-60
                {
                    _highlightPinLoc = new Point(_pointVenice_C1_1.X + _offsetVenice.X + (((pinNum-41)) * _pointLength), _pointVenice_C1_1.Y + _offsetVenice.Y + (2 * _pointHeight + _spaceBetweenRows));
                }
                else if (pinNum < 81)//61-80
                {
                    _highlightPinLoc = new Point(_pointVenice_C1_1.X + _offsetVenice.X + (((pinNum-61)) * _pointLength), _pointVenice_C1_1.Y + _offsetVenice.Y + (3 * _pointHeight + _spaceBetweenRows));
                }
                else
                {
                    // Pins above 80 go to the fixed point (53, 76) with no offset added, in both
                    // views.
                    _highlightPinLoc = new Point(53, 76);
                }
            }
            else
            {
                if (pinNum < 21) //1-20
                {
                    // Unrotated example for pin 45 (third column): X = 404 - 350 + (2*13 + 10) =
                    // 90, Y = 268 + 5 - 4*10 = 233.
                    _highlightPinLoc = new Point(_pointVenice_C1_1.X + _offsetVenice.X , _pointVenice_C1_1.Y + _offsetVenice.Y - ((pinNum - 1) * (_pointHeight - 1)));
                }
                else if (pinNum < 41)//21-40
                {
                    _highlightPinLoc = new Point(_pointVenice_C1_1.X + _offsetVenice.X + _pointLength, _pointVenice_C1_1.Y + _offsetVenice.Y - ((pinNum - 21) * (_pointHeight - 1)));
                }
                else if (pinNum < 61)//41-60
                {
                    _highlightPinLoc = new Point(_pointVenice_C1_1.X + _offsetVenice.X + (2* _pointLength + _spaceBetweenRows), _pointVenice_C1_1.Y + _offsetVenice.Y - ((pinNum - 41) * (_pointHeight - 1)));
                }
                else if (pinNum < 81)//61-80
                {
                    _highlightPinLoc = new Point(_pointVenice_C1_1.X + _offsetVenice.X + (3 * _pointLength + _spaceBetweenRows), _pointVenice_C1_1.Y + _offsetVenice.Y - ((pinNum - 61) * (_pointHeight - 1)));
                }
                else
                {
                    _highlightPinLoc = new Point(53, 76);
                }
            }

            labelC.Text = @"Selected Pin : C1 - " + pinNum.ToString();
            labelC.Visible = true;

            _pinSize = new Size(13, 10);
        }

        /// <summary>
        /// Calculates the x y point of the connector pin to show a highlight
        /// </summary>
        /// <param name="pinNum">Pin Number to highlight</param>
        private void CalculateHavasuHighlightPin(int pinNum)
        {
            // Uses the same 16, 16, 20, 20 split as Zuma C1, with Havasu's own pin-1 point and
            // offset. RotateConnector does not change those, so both views start from (51, 268)
            // plus (25, 5).
            if (_rotatedView)
            {
                if (pinNum < 17) //1-16
                {
                    _highlightPinLoc = new Point(_pointHavasu_C1_1.X + _offsetHavasu.X + ((pinNum - 1) * _pointLength), _pointHavasu_C1_1.Y + _offsetHavasu.Y);
                }
                else if (pinNum < 33)//17-32
                {
                    _highlightPinLoc = new Point(_pointHavasu_C1_1.X + _offsetHavasu.X + ((pinNum - 17) * _pointLength), _pointHavasu_C1_1.Y + _offsetHavasu.Y + (_pointHeight));
                }
                else if (pinNum < 53)//33-52
                {
                    _highlightPinLoc = new Point(_pointHavasu_C1_1.X + _offsetHavasu.X + ((pinNum - 33) * _pointLength), _pointHavasu_C1_1.Y + _offsetHavasu.Y + (2 * _pointHeight + _spaceBetweenRows)); //52
                }
                else if (pinNum < 73)//53-72
                {
                    _highlightPinLoc = new Point(_pointHavasu_C1_1.X + _offsetHavasu.X + ((pinNum - 53) * _pointLength), _pointHavasu_C1_1.Y + _offsetHavasu.Y + (3 * _pointHeight + _spaceBetweenRows)); // 72
                }
                else
                {
                    _highlightPinLoc = new Point(170 + _pointHavasu_C1_1.X + _offsetHavasu.X, _pointHavasu_C1_1.Y + _offsetHavasu.Y); // 73, 74, 75
                }
                labelC.Text = @"Selected Pin : C1 - " + pinNum.ToString();
                labelC.Visible = true;
            }
            else
            {
                if (pinNum < 17) //1-16
                {
                    // Example for pin 1 in the unrotated view: (51 + 25, 268 + 5) = (76, 273).
                    _highlightPinLoc = new Point(_pointHavasu_C1_1.X + _offsetHavasu.X, _pointHavasu_C1_1.Y + _offsetHavasu.Y - ((pinNum - 1) * (_pointHeight - 1)));
                }
                else if (pinNum < 33)//17-32
                {
                    _highlightPinLoc = new Point(_pointHavasu_C1_1.X + _offsetHavasu.X + _pointLength, _pointHavasu_C1_1.Y + _offsetHavasu.Y - ((pinNum - 17) * (_pointHeight - 1)));
                }
                else if (pinNum < 53)//33-52
                {
                    _highlightPinLoc = new Point(_pointHavasu_C1_1.X + _offsetHavasu.X + (2 * _pointLength + _spaceBetweenRows), _pointHavasu_C1_1.Y + _offsetHavasu.Y - ((pinNum - 33) * (_pointHeight - 1)));
                }
                else if (pinNum < 73)//53-72
                {
                    _highlightPinLoc = new Point(_pointHavasu_C1_1.X + _offsetHavasu.X + (3 * _pointLength + _spaceBetweenRows), _pointHavasu_C1_1.Y + _offsetHavasu.Y - ((pinNum - 53) * (_pointHeight - 1)));
                }
                else
                {
                    // Pins 73 and up share the fixed spot (76, 81).
                    _highlightPinLoc = new Point(51 + _offsetHavasu.X, 76 + _offsetHavasu.Y); // 73, 74, 75 
                }
                labelC.Text = @"Selected Pin : C1 - " + pinNum.ToString();
                labelC.Visible = true;
            }

            labelC.Text = @"Selected Pin : C1 - " + pinNum.ToString();
            labelC.Visible = true;
            // Pins above 72 get the larger 30x30 rectangle that matches their shared spot.
            _pinSize = pinNum > 72 ? new Size(30, 30) : new Size(13, 10);
        }

        /// <summary>
        /// Setting the colour repaints both the control and the picture box, so an active highlight
        /// changes colour at once.
        /// </summary>
        public Color HighlightBackgroundColor
        {
            get { return _highlightPinColor; }
            set
            {
                _highlightPinColor = value;
                Invalidate();
                pictureBoxConnectors.Invalidate();
            }
        }

        /// <summary>
        /// Attached to the control's Paint event in InitializeComponent. Nothing is drawn until a
        /// HighlightPin call has set the location and size, and the brush is disposed after each
        /// fill.
        /// </summary>
        private void ConnectorImage_Paint(object sender, PaintEventArgs e)
        {
            if (!_drawHighlight) return;
            var rectToFill = new Rectangle(_highlightPinLoc, _pinSize);
            using (Brush fillBrush = new SolidBrush(_highlightPinColor))
                e.Graphics.FillRectangle(fillBrush, rectToFill);
        }
    }
}
