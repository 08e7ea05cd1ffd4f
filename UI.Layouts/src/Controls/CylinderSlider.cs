/*
 * Implements a templated slider control that draws two stacked cylinders beside a vertical bar and
 * maps CurrentValue, LowValue, MinPayment and MaxPayment onto vertical Canvas positions.
 * OnApplyTemplate fetches the named template parts through property setters, and each setter
 * paints a brush, fills label text or repositions as soon as its part arrives. Every value maps
 * linearly: the SliderBar's Canvas.Top stands for MaxPayment and the HorizontalBar's Canvas.Top
 * stands for zero. Dragging the VerticalSlider part turns pixel deltas into value changes and
 * writes CurrentValue. CurrentValue's change callback then moves the slider, resizes the cylinders
 * and hides any labels the slider covers. The property callbacks, part setters and UpdatePositions
 * share these part fields, and each of them skips parts that are still null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace MiroVex.UI.Layouts.Controls
{
  /// <summary>
  /// Declares the named parts a template should supply. OnApplyTemplate also looks up
  /// PrincipalGlassTop, the text labels, SliderMinLine, LowValueLine and a part named Horizontal,
  /// none of which are listed in these attributes.
  /// </summary>
  [TemplatePart(Name = "SliderBar", Type = typeof(Path))]
  [TemplatePart(Name = "PrincipalBase", Type = typeof(Ellipse))]
  [TemplatePart(Name = "VerticalSlider", Type = typeof(FrameworkElement))]
  [TemplatePart(Name = "PrincipalTop", Type = typeof(Ellipse))]
  [TemplatePart(Name = "PrincipalBarrel", Type = typeof(Rectangle))]
  [TemplatePart(Name = "SliderThumb", Type = typeof(Ellipse))]
  [TemplatePart(Name = "InterestTop", Type = typeof(Ellipse))]
  [TemplatePart(Name = "InterestBarrel", Type = typeof(Rectangle))]
  [TemplatePart(Name = "InterestBase", Type = typeof(Ellipse))]
  public class CylinderSlider : Control
  {
    #region UI Elements

    //Principal
    Ellipse _principalGlassTop;
    /// <summary>
    /// Parts of the upper cylinder. The top ellipses are placed at CurrentValue, the base ellipse
    /// at LowValue, and the barrel rectangle spans the distance between them.
    /// </summary>
    Ellipse _principalTop;
    Rectangle _principalBarrel;
    Ellipse _principalBase;
    //Interest
    Ellipse _interestTop;
    /// <summary>
    /// Parts of the lower cylinder. The top ellipse sits at LowValue, and the barrel stretches down
    /// to the base ellipse's own Canvas.Top, which this class reads but never moves.
    /// </summary>
    Rectangle _interestBarrel;
    Ellipse _interestBase;
    //Extra
    FrameworkElement _verticalSlider;
    /// <summary>
    /// Optional text parts from the template; every setter and updater skips a label that is still
    /// null.
    /// </summary>
    TextBlock _sliderMaxLabel;
    TextBlock _sliderMinLabel;
    TextBlock _lowValueLabel;
    TextBlock _currentValueLabel;
    TextBlock _currentValueDescriptionLabel;
    TextBlock _lowValueDescriptionLabel;
    TextBlock _zeroLabel;
    TextBlock _titleLabel;
    /// <summary>
    /// SliderMinLine is drawn at MinPayment, and its Canvas.Top is also the lowest point the slider
    /// can reach. LowValueLine marks LowValue.
    /// </summary>
    Path _sliderMinLine;
    Path _lowValueLine;
    Path _sliderBar;
    Path _horizontalBar;
    Ellipse _sliderThumb;

    /// <summary>
    /// True between a left-button press and release on the VerticalSlider; MouseMove only drags
    /// while this flag is set.
    /// </summary>
    bool _isMouseDown = false;

    /// <summary>
    /// Holds the last clamped pixel delta that SetSliderValue applied.
    /// </summary>
    double _delta;
    /// <summary>
    /// Pointer position from the previous drag event, taken in root coordinates because GetPosition
    /// is called with null. MouseMove overwrites it after each step, so every delta is incremental.
    /// </summary>
    double _originMouseX;
    double _originMouseY;
    double _currentMouseX;
    double _currentMouseY;

    /// <summary>
    /// Default constructor.
    /// </summary>
    public CylinderSlider()
    {
      // Selects the default style keyed by this type; that style supplies the template whose parts
      // OnApplyTemplate looks up.
      DefaultStyleKey = typeof(CylinderSlider);
    }

    #endregion UI Elements


    #region Customizable brushes

    /// <summary>
    /// Fill for the thumb ellipse. The callback repaints a thumb that has already been fetched, and
    /// the SliderThumb setter paints one fetched later, so the brush can be set before or after the
    /// template is applied.
    /// </summary>
    public static readonly DependencyProperty ThumbBrushProperty
        = DependencyProperty.Register(
          "ThumbBrush",
          typeof(Brush),
          typeof(CylinderSlider),
          new PropertyMetadata(
              (obj, args) =>
                {
                  CylinderSlider cylinderSlider = (CylinderSlider)obj;
                  cylinderSlider.SetThumbBrush();
                }
              )
          );
    public Brush ThumbBrush
    {
      get { return (Brush)GetValue(ThumbBrushProperty); }
      set { SetValue(ThumbBrushProperty, value); }
    }

    /// <summary>
    /// Shared fill for the upper cylinder's barrel and base ellipse.
    /// </summary>
    public static readonly DependencyProperty TopCylinderBodyBrushProperty
        = DependencyProperty.Register(
          "TopCylinderBodyBrush",
          typeof(Brush),
          typeof(CylinderSlider),
          new PropertyMetadata(
              (obj, args) =>
              {
                CylinderSlider cylinderSlider = (CylinderSlider)obj;
                cylinderSlider.SetTopCylinderBodyBrush();
              }
              )
          );
    public Brush TopCylinderBodyBrush
    {
      get { return (Brush)GetValue(TopCylinderBodyBrushProperty); }
      set { SetValue(TopCylinderBodyBrushProperty, value); }
    }

    /// <summary>
    /// Fill for the upper cylinder's top ellipse. PrincipalGlassTop never receives a brush from
    /// this class.
    /// </summary>
    public static readonly DependencyProperty TopCylinderRoofBrushProperty
        = DependencyProperty.Register(
          "TopCylinderRoofBrush",
          typeof(Brush),
          typeof(CylinderSlider),
          new PropertyMetadata(
              (obj, args) =>
              {
                CylinderSlider cylinderSlider = (CylinderSlider)obj;
                cylinderSlider.SetTopCylinderRoofBrush();
              }
              )
          );
    public Brush TopCylinderRoofBrush
    {
      get { return (Brush)GetValue(TopCylinderRoofBrushProperty); }
      set { SetValue(TopCylinderRoofBrushProperty, value); }
    }

    /// <summary>
    /// Shared fill for the lower cylinder's barrel and base ellipse.
    /// </summary>
    public static readonly DependencyProperty BottomCylinderBodyBrushProperty
        = DependencyProperty.Register(
          "BottomCylinderBodyBrush",
          typeof(Brush),
          typeof(CylinderSlider),
          new PropertyMetadata(
              (obj, args) =>
              {
                CylinderSlider cylinderSlider = (CylinderSlider)obj;
                cylinderSlider.SetBottomCylinderBodyBrush();
              }
              )
          );
    public Brush BottomCylinderBodyBrush
    {
      get { return (Brush)GetValue(BottomCylinderBodyBrushProperty); }
      set { SetValue(BottomCylinderBodyBrushProperty, value); }
    }

    /// <summary>
    /// Fill for the lower cylinder's top ellipse, which sits at the LowValue level.
    /// </summary>
    public static readonly DependencyProperty BottomCylinderRoofBrushProperty
        = DependencyProperty.Register(
          "BottomCylinderRoofBrush",
          typeof(Brush),
          typeof(CylinderSlider),
          new PropertyMetadata(
              (obj, args) =>
              {
                CylinderSlider cylinderSlider = (CylinderSlider)obj;
                cylinderSlider.SetBottomCylinderRoofBrush();
              }
              )
          );
    public Brush BottomCylinderRoofBrush
    {
      get { return (Brush)GetValue(BottomCylinderRoofBrushProperty); }
      set { SetValue(BottomCylinderRoofBrushProperty, value); }
    }

    #endregion Customizable brushes


    #region Values

    /// <summary>
    /// The value the slider shows. The property itself is not clamped: values from outside or from
    /// dragging are stored unchanged. Only the slider's drawn position is limited, inside
    /// SetSlider.
    /// </summary>
    public static readonly DependencyProperty CurrentValueProperty
        = DependencyProperty.Register(
          "CurrentValue",
          typeof(double),
          typeof(CylinderSlider),
          new PropertyMetadata(
              (obj, args) =>
              {
                CylinderSlider cylinderSlider = (CylinderSlider)obj;
                // The label text and slider position update only once the CurrentValueLabel part
                // exists, so without that part a value change never moves the slider. The event
                // below still fires either way.
                if (cylinderSlider.CurrentValueLabel != null)
                {
                  cylinderSlider.SetCurrentValueLabel((double)args.NewValue);
                  cylinderSlider.SetSlider();
                }
                cylinderSlider.OnCurrentValueChanged();
              }
              )
          );
    public double CurrentValue
    {
      get { return (double)GetValue(CurrentValueProperty); }
      set { SetValue(CurrentValueProperty, value); }
    }

    /// <summary>
    /// Starts with an empty handler, and that initial handler cannot be removed, so the delegate
    /// never becomes null. Change callbacks run only when the stored value actually differs, so
    /// setting the same value raises nothing.
    /// </summary>
    public event RoutedEventHandler CurrentValueChanged = (a, b) => { };
    protected virtual void OnCurrentValueChanged()
    {
      this.RaiseEvent(CurrentValueChanged);
    }

    /// <summary>
    /// The level where the two cylinders meet. It uses the same linear scale as CurrentValue.
    /// </summary>
    public static readonly DependencyProperty LowValueProperty
        = DependencyProperty.Register(
          "LowValue",
          typeof(double),
          typeof(CylinderSlider),
          new PropertyMetadata(
              (obj, args) =>
              {
                CylinderSlider cylinderSlider = (CylinderSlider)obj;
                if (cylinderSlider.LowValueLabel != null)
                {
                  cylinderSlider.SetLowValueLabel((double)args.NewValue);
                }
                // Repositions even when the label is missing, because the LowValue line, the
                // description label and the cylinders all depend on this value.
                cylinderSlider.UpdatePositions();
                cylinderSlider.OnLowValueChanged();
              }
              )
          );
    public double LowValue
    {
      get { return (double)GetValue(LowValueProperty); }
      set { SetValue(LowValueProperty, value); }
    }

    public event RoutedEventHandler LowValueChanged = (a, b) => { };
    protected virtual void OnLowValueChanged()
    {
      this.RaiseEvent(LowValueChanged);
    }

    /// <summary>
    /// Top of the scale. Each position is value / MaxPayment times the bar height, so changing
    /// MaxPayment rescales every label and the slider through UpdatePositions.
    /// </summary>
    public static readonly DependencyProperty MaxPaymentProperty
        = DependencyProperty.Register(
          "MaxPayment",
          typeof(double),
          typeof(CylinderSlider),
          new PropertyMetadata(
              (obj, args) =>
              {
                CylinderSlider cylinderSlider = (CylinderSlider)obj;
                if (cylinderSlider.SliderMaxLabel != null)
                {
                  cylinderSlider.SetMaxLabelText((double)args.NewValue);
                }
                cylinderSlider.UpdatePositions();
                cylinderSlider.OnMaxPaymentChanged();
              }
              )
          );
    public double MaxPayment
    {
      get { return (double)GetValue(MaxPaymentProperty); }
      set { SetValue(MaxPaymentProperty, value); }
    }

    public event RoutedEventHandler MaxPaymentChanged = (a, b) => { };
    protected virtual void OnMaxPaymentChanged()
    {
      this.RaiseEvent(MaxPaymentChanged);
    }

    /// <summary>
    /// Places SliderMinLabel and SliderMinLine. That line's Canvas.Top then becomes the lowest
    /// slider stop, so a drag cannot carry the slider below MinPayment's level.
    /// </summary>
    public static readonly DependencyProperty MinPaymentProperty
        = DependencyProperty.Register(
          "MinPayment",
          typeof(double),
          typeof(CylinderSlider),
          new PropertyMetadata(
              (obj, args) =>
              {
                CylinderSlider cylinderSlider = (CylinderSlider)obj;
                if (cylinderSlider.SliderMinLabel != null)
                {
                  cylinderSlider.SetMinLabelText((double)args.NewValue);
                }
                cylinderSlider.UpdatePositions();
                cylinderSlider.OnMinPaymentChanged();
              }
              )
          );
    public double MinPayment
    {
      get { return (double)GetValue(MinPaymentProperty); }
      set { SetValue(MinPaymentProperty, value); }
    }

    public event RoutedEventHandler MinPaymentChanged = (a, b) => { };
    protected virtual void OnMinPaymentChanged()
    {
      this.RaiseEvent(MinPaymentChanged);
    }

    /// <summary>
    /// Calls the CLR delegate directly with a fresh RoutedEventArgs. Nothing travels through the
    /// element tree, so only handlers attached to this control's event run.
    /// </summary>
    private void RaiseEvent(RoutedEventHandler handler)
    {
      if (handler != null)
      {
        RoutedEventArgs args = new RoutedEventArgs();
        handler(this, args);
      }
    }

    /// <summary>
    /// Copied into TitleLabel as text. Convert.ToString turns a null title into an empty string.
    /// </summary>
    public static readonly DependencyProperty TitleProperty
        = DependencyProperty.Register(
          "Title",
          typeof(string),
          typeof(CylinderSlider),
          new PropertyMetadata(
              (obj, args) =>
              {
                CylinderSlider cylinderSlider = (CylinderSlider)obj;
                if (cylinderSlider.TitleLabel != null)
                {
                  cylinderSlider.TitleLabel.Text = Convert.ToString(args.NewValue);
                }
              }
              )
          );
    public string Title
    {
      get { return (string)GetValue(TitleProperty); }
      set { SetValue(TitleProperty, value); }
    }

    /// <summary>
    /// Shown next to the current value. Like Title, this text is only copied into its label.
    /// </summary>
    public static readonly DependencyProperty CurrentValueDescriptionProperty
        = DependencyProperty.Register(
          "CurrentValueDescription",
          typeof(string),
          typeof(CylinderSlider),
          new PropertyMetadata(
              (obj, args) =>
              {
                CylinderSlider cylinderSlider = (CylinderSlider)obj;
                if (cylinderSlider.CurrentValueDescriptionLabel != null)
                {
                  cylinderSlider.CurrentValueDescriptionLabel.Text = Convert.ToString(args.NewValue);
                }
              }
              )
          );
    public string CurrentValueDescription
    {
      get { return (string)GetValue(CurrentValueDescriptionProperty); }
      set { SetValue(CurrentValueDescriptionProperty, value); }
    }

    /// <summary>
    /// Shown beside the LowValue line. This label's position and opacity are set in
    /// UpdateLowValueLabelPosition.
    /// </summary>
    public static readonly DependencyProperty LowValueDescriptionProperty
        = DependencyProperty.Register(
          "LowValueDescription",
          typeof(string),
          typeof(CylinderSlider),
          new PropertyMetadata(
              (obj, args) =>
              {
                CylinderSlider cylinderSlider = (CylinderSlider)obj;
                if (cylinderSlider.LowValueDescriptionLabel != null)
                {
                  cylinderSlider.LowValueDescriptionLabel.Text = Convert.ToString(args.NewValue);
                }
              }
              )
          );
    public string LowValueDescription
    {
      get { return (string)GetValue(LowValueDescriptionProperty); }
      set { SetValue(LowValueDescriptionProperty, value); }
    }

    /// <summary>
    /// Composite format string for SliderMinLabel, with the value passed as argument {0}; for
    /// example, "{0:F0}" renders 12.7 as 13. The callback re-renders the current MinPayment with
    /// the new format.
    /// </summary>
    public static readonly DependencyProperty MinPaymentFormatProperty
        = DependencyProperty.Register(
          "MinPaymentFormat",
          typeof(string),
          typeof(CylinderSlider),
          new PropertyMetadata(
              (obj, args) =>
              {
                CylinderSlider cylinderSlider = (CylinderSlider)obj;
                cylinderSlider.SetMinLabelText(cylinderSlider.MinPayment);
              }
              )
          );
    public string MinPaymentFormat
    {
      get { return (string)GetValue(MinPaymentFormatProperty); }
      set { SetValue(MinPaymentFormatProperty, value); }
    }

    /// <summary>
    /// Format string for LowValueLabel; the callback re-renders the current LowValue with it.
    /// </summary>
    public static readonly DependencyProperty LowValueFormatProperty
        = DependencyProperty.Register(
          "LowValueFormat",
          typeof(string),
          typeof(CylinderSlider),
          new PropertyMetadata(
              (obj, args) =>
              {
                CylinderSlider cylinderSlider = (CylinderSlider)obj;
                cylinderSlider.SetLowValueLabel(cylinderSlider.LowValue);
              }
              )
          );
    public string LowValueFormat
    {
      get { return (string)GetValue(LowValueFormatProperty); }
      set { SetValue(LowValueFormatProperty, value); }
    }

    /// <summary>
    /// Format string for ZeroLabel, which always receives the value 0, because the bottom of the
    /// bar stands for zero.
    /// </summary>
    public static readonly DependencyProperty ZeroValueFormatProperty
        = DependencyProperty.Register(
          "ZeroValueFormat",
          typeof(string),
          typeof(CylinderSlider),
          new PropertyMetadata(
              (obj, args) =>
              {
                CylinderSlider cylinderSlider = (CylinderSlider)obj;
                cylinderSlider.SetZeroLabel();
              }
              )
          );
    public string ZeroValueFormat
    {
      get { return (string)GetValue(ZeroValueFormatProperty); }
      set { SetValue(ZeroValueFormatProperty, value); }
    }

    /// <summary>
    /// Format string for SliderMaxLabel; the callback re-renders the current MaxPayment with it.
    /// </summary>
    public static readonly DependencyProperty MaxValueFormatProperty
        = DependencyProperty.Register(
          "MaxValueFormat",
          typeof(string),
          typeof(CylinderSlider),
          new PropertyMetadata(
              (obj, args) =>
              {
                CylinderSlider cylinderSlider = (CylinderSlider)obj;
                cylinderSlider.SetMaxLabelText(cylinderSlider.MaxPayment);
              }
              )
          );
    public string MaxValueFormat
    {
      get { return (string)GetValue(MaxValueFormatProperty); }
      set { SetValue(MaxValueFormatProperty, value); }
    }

    /// <summary>
    /// Format string for CurrentValueLabel; the callback re-renders the current value without
    /// moving the slider.
    /// </summary>
    public static readonly DependencyProperty CurrentValueFormatProperty
        = DependencyProperty.Register(
          "CurrentValueFormat",
          typeof(string),
          typeof(CylinderSlider),
          new PropertyMetadata(
              (obj, args) =>
              {
                CylinderSlider cylinderSlider = (CylinderSlider)obj;
                cylinderSlider.SetCurrentValueLabel(cylinderSlider.CurrentValue);
              }
              )
          );
    public string CurrentValueFormat
    {
      get { return (string)GetValue(CurrentValueFormatProperty); }
      set { SetValue(CurrentValueFormatProperty, value); }
    }

    #endregion Values

    #region Labels

    /// <summary>
    /// Assigns each part through its property setter rather than its field, so the setter's side
    /// effects run: brushes are applied, text is filled, and the mouse handlers move to the new
    /// VerticalSlider. A part missing from the template comes back null and is skipped everywhere,
    /// while a part of the wrong type makes its cast throw. Earlier setter calls saw only some of
    /// the parts, so the final UpdatePositions lays everything out once all parts are known.
    /// </summary>
    public override void OnApplyTemplate()
    {
      PrincipalTop = (Ellipse)GetTemplateChild("PrincipalTop");
      PrincipalGlassTop = (Ellipse)GetTemplateChild("PrincipalGlassTop");
      PrincipalBarrel = (Rectangle)GetTemplateChild("PrincipalBarrel");
      PrincipalBase = (Ellipse)GetTemplateChild("PrincipalBase");

      InterestTop = (Ellipse)GetTemplateChild("InterestTop");
      InterestBarrel = (Rectangle)GetTemplateChild("InterestBarrel");
      InterestBase = (Ellipse)GetTemplateChild("InterestBase");

      VerticalSlider = (FrameworkElement)GetTemplateChild("VerticalSlider");

      //SliderBar is path.
      //The right path and scales must be set on the Xaml.
      SliderBar = (Path)GetTemplateChild("SliderBar");
      SliderMaxLabel = (TextBlock)GetTemplateChild("SliderMaxLabel");
      CurrentValueLabel = (TextBlock)GetTemplateChild("CurrentValueLabel");
      CurrentValueDescriptionLabel = (TextBlock)GetTemplateChild("CurrentValueDescriptionLabel");
      SliderMinLabel = (TextBlock)GetTemplateChild("SliderMinLabel");
      SliderMinLine = (Path)GetTemplateChild("SliderMinLine");
      LowValueLabel = (TextBlock)GetTemplateChild("LowValueLabel");
      LowValueDescriptionLabel = (TextBlock)GetTemplateChild("LowValueDescriptionLabel");
      LowValueLine = (Path)GetTemplateChild("LowValueLine");
      ZeroLabel = (TextBlock)GetTemplateChild("ZeroLabel");
      TitleLabel = (TextBlock)GetTemplateChild("TitleLabel");
      // The zero-end bar is looked up under the name "Horizontal".
      HorizontalBar = (Path)GetTemplateChild("Horizontal");
      SliderThumb = (Ellipse)GetTemplateChild("SliderThumb");
      UpdatePositions();
    }

    /// <summary>
    /// Only positioned, together with PrincipalTop; it never gets a brush. ResizeTopCylinder does
    /// nothing while this part is null.
    /// </summary>
    public Ellipse PrincipalGlassTop
    {
      get { return _principalGlassTop; }
      set
      {
        _principalGlassTop = value;
      }
    }

    /// <summary>
    /// Assigning a cylinder part also applies its brush, so a re-applied template paints the new
    /// element right away.
    /// </summary>
    public Ellipse PrincipalTop
    {
      get { return _principalTop ; }
      set
      {
        _principalTop = value;
        SetTopCylinderRoofBrush();
      }
    }
    public Rectangle PrincipalBarrel
    {
      get { return _principalBarrel; }
      set
      {
        _principalBarrel = value;
        SetTopCylinderBodyBrush();
      }
    }
    public Ellipse PrincipalBase
    {
      get { return _principalBase; }
      set
      {
        _principalBase = value;
        SetTopCylinderBodyBrush();
      }
    }
    public Ellipse InterestTop
    {
      get { return _interestTop; }
      set
      {
        _interestTop = value;
        SetBottomCylinderRoofBrush();
      }
    }
    public Rectangle InterestBarrel
    {
      get { return _interestBarrel; }
      set
      {
        _interestBarrel = value;
        SetBottomCylinderBodyBrush();
      }
    }
    public Ellipse InterestBase
    {
      get { return _interestBase; }
      set
      {
        _interestBase = value;
        SetBottomCylinderBodyBrush();
      }
    }
    /// <summary>
    /// Moves the drag handlers from the old element to the new one. Without this, a re-applied
    /// template would leave handlers on a discarded element, or attach them twice to the same
    /// element.
    /// </summary>
    public FrameworkElement VerticalSlider
    {
      get { return _verticalSlider; }
      set
      {
        if (_verticalSlider != null)
        {
          _verticalSlider.MouseLeftButtonDown -= _verticalSlider_MouseLeftButtonDown;
          _verticalSlider.MouseLeftButtonUp -= _verticalSlider_MouseLeftButtonUp;
          _verticalSlider.MouseMove -= _verticalSlider_MouseMove;
        }

        _verticalSlider = value;

        if (_verticalSlider != null)
        {
          _verticalSlider.MouseLeftButtonDown += _verticalSlider_MouseLeftButtonDown;
          _verticalSlider.MouseLeftButtonUp += _verticalSlider_MouseLeftButtonUp;
          _verticalSlider.MouseMove += _verticalSlider_MouseMove;
        }
      }
    }
    /// <summary>
    /// Renders MaxPayment into the new label and repositions at once, because placing this label
    /// depends on its ActualHeight.
    /// </summary>
    public TextBlock SliderMaxLabel
    {
      get { return _sliderMaxLabel; }
      set
      {
        _sliderMaxLabel = value;
        if (_sliderMaxLabel != null)
        {
          SetMaxLabelText(MaxPayment);
          UpdatePositions();
        }
      }
    }
    /// <summary>
    /// Unlike the max label, this setter only sets text; placement waits for the next
    /// UpdatePositions, such as the one at the end of OnApplyTemplate.
    /// </summary>
    public TextBlock SliderMinLabel
    {
      get { return _sliderMinLabel; }
      set
      {
        _sliderMinLabel = value;
        if (_sliderMinLabel != null)
        {
          SetMinLabelText(MinPayment);
        }
      }
    }
    /// <summary>
    /// Sets text only. The slider that carries this label is moved later, by SetSlider.
    /// </summary>
    public TextBlock CurrentValueLabel
    {
      get { return _currentValueLabel; }
      set
      {
        _currentValueLabel = value;
        if (_currentValueLabel != null)
        {
          SetCurrentValueLabel(CurrentValue);
        }
      }
    }
    /// <summary>
    /// Sets text and repositions, because the LowValue line and description label follow this
    /// label's placement.
    /// </summary>
    public TextBlock LowValueLabel
    {
      get { return _lowValueLabel; }
      set
      {
        _lowValueLabel = value;
        if (_lowValueLabel != null)
        {
          SetLowValueLabel(LowValue);
          UpdatePositions();
        }
      }
    }
    /// <summary>
    /// The zero label is centred on the bar bottom as soon as it arrives.
    /// </summary>
    public TextBlock ZeroLabel
    {
      get { return _zeroLabel; }
      set
      {
        _zeroLabel = value;
        if (_zeroLabel != null)
        {
          SetZeroLabel();
          UpdatePositions();
        }
      }
    }
    /// <summary>
    /// Fills the new label with the current LowValueDescription.
    /// </summary>
    public TextBlock LowValueDescriptionLabel
    {
      get { return _lowValueDescriptionLabel; }
      set
      {
        _lowValueDescriptionLabel = value;
        if (_lowValueDescriptionLabel != null)
        {
          _lowValueDescriptionLabel.Text = LowValueDescription;
        }
      }
    }
    public TextBlock CurrentValueDescriptionLabel
    {
      get { return _currentValueDescriptionLabel; }
      set
      {
        _currentValueDescriptionLabel = value;
        if (_currentValueDescriptionLabel != null)
        {
          _currentValueDescriptionLabel.Text = CurrentValueDescription;
        }
      }
    }
    public TextBlock TitleLabel
    {
      get { return _titleLabel; }
      set
      {
        _titleLabel = value;
        if (_titleLabel != null)
        {
          _titleLabel.Text = Title;
        }
      }
    }
    /// <summary>
    /// Its Canvas.Top is the zero end of the scale, so every position is recomputed when this part
    /// changes.
    /// </summary>
    public Path HorizontalBar {
      get { return _horizontalBar; }
      set
      {
        _horizontalBar = value;
        UpdatePositions();
      }
    }
    /// <summary>
    /// SliderMinLine's Canvas.Top limits dragging, so a new line triggers a full repositioning.
    /// </summary>
    public Path SliderMinLine
    {
      get { return _sliderMinLine; }
      set
      {
        _sliderMinLine = value;
        UpdatePositions();
      }
    }
    public Path LowValueLine
    {
      get { return _lowValueLine; }
      set
      {
        _lowValueLine = value;
        UpdatePositions();
      }
    }

    public Ellipse SliderThumb
    {
      get { return _sliderThumb; }
      set
      {
        _sliderThumb = value;
        SetThumbBrush();
      }
    }

    /// <summary>
    /// No repositioning happens here. OnApplyTemplate assigns this part before the labels, and the
    /// template must give it a Canvas.Top and a Height.
    /// </summary>
    public Path SliderBar
    {
      get { return _sliderBar; }
      set
      {
        _sliderBar = value;
      }
    }

    #endregion Labels

    #region Setters

    /// <summary>
    /// Each brush setter skips parts that have not been fetched yet; those parts are painted when
    /// their own property setter runs.
    /// </summary>
    private void SetThumbBrush()
    {
      if (_sliderThumb != null)
        _sliderThumb.Fill = ThumbBrush;
    }

    private void SetTopCylinderBodyBrush()
    {
      if (_principalBase != null)
        _principalBase.Fill = TopCylinderBodyBrush;
      if (_principalBarrel != null)
        _principalBarrel.Fill = TopCylinderBodyBrush;
    }

    private void SetTopCylinderRoofBrush()
    {
      if (_principalTop != null)
        _principalTop.Fill = TopCylinderRoofBrush;
    }

    private void SetBottomCylinderBodyBrush()
    {
      if (_interestBase != null)
        _interestBase.Fill = BottomCylinderBodyBrush;
      if (_interestBarrel != null)
        _interestBarrel.Fill = BottomCylinderBodyBrush;
    }

    private void SetBottomCylinderRoofBrush()
    {
      if (_interestTop != null)
        _interestTop.Fill = BottomCylinderRoofBrush;
    }
    /// <summary>
    /// string.Format puts the value into MaxValueFormat's {0}; a label that is still null is
    /// skipped.
    /// </summary>
    private void SetMaxLabelText(double value)
    {
      if (_sliderMaxLabel != null)
        _sliderMaxLabel.Text = string.Format(MaxValueFormat, value);
    }

    private void SetMinLabelText(double value)
    {
      if (_sliderMinLabel != null)
        _sliderMinLabel.Text = string.Format(MinPaymentFormat, value);
    }

    private void SetLowValueLabel(double value)
    {
      if (_lowValueLabel != null)
        _lowValueLabel.Text = string.Format(LowValueFormat, value);
    }
    private void SetCurrentValueLabel(double value)
    {
      if (_currentValueLabel != null)
        _currentValueLabel.Text = string.Format(CurrentValueFormat, value);
    }
    /// <summary>
    /// Formats the constant zero, so the bar bottom is labelled in the same style as the other
    /// values.
    /// </summary>
    private void SetZeroLabel()
    {
      if (_zeroLabel != null) {
        double value = 0;
        _zeroLabel.Text = string.Format(ZeroValueFormat, value);
      }
    }
    #endregion Setters

    #region Updaters
    /// <summary>
    /// Centres the max label vertically on the bar top. With the bar at Canvas.Top 40 and a label
    /// 16 high, the label's top goes to 32. ActualHeight is 0 before the first layout pass, so
    /// centring only takes effect on a later UpdatePositions.
    /// </summary>
    private void UpdateMaxLabelPosition()
    {
      if (_sliderMaxLabel != null && _sliderBar != null)
      {
        //Max position
        double top = (double)_sliderBar.GetValue(Canvas.TopProperty);
        _sliderMaxLabel.SetValue(Canvas.TopProperty, top - _sliderMaxLabel.ActualHeight / 2);
      }
    }

    /// <summary>
    /// Places the MinPayment marker on the bar. Example: barTop 40 and barBottom 240 give a height
    /// of 200; MinPayment 250 with MaxPayment 1000 gives a relation of 0.25, so the line sits at
    /// 240 - 50 = 190. A label 18 high then goes to 190 - 12 = 178. A MaxPayment of zero or less
    /// puts the marker at the bar bottom.
    /// </summary>
    private void UpdateMinimumLabelPosition()
    {

      if (_sliderMinLabel != null &&  _sliderBar != null && _horizontalBar != null)
      {
        double barTop = (double)_sliderBar.GetValue(Canvas.TopProperty);
        double barBottom = (double)_horizontalBar.GetValue(Canvas.TopProperty);

        double barHeight = barBottom - barTop;
        double minimumValueRelation = MaxPayment > 0  ? MinPayment / MaxPayment : 0;
        double minimumRelativePosition = barBottom - (barHeight * minimumValueRelation);

        _sliderMinLabel.SetValue(Canvas.TopProperty, minimumRelativePosition - (_sliderMinLabel.ActualHeight / 1.5));
        if (_sliderMinLine != null)
        {
          _sliderMinLine.Opacity = 1;
          _sliderMinLine.SetValue(Canvas.TopProperty, minimumRelativePosition);
        }
      } else {
        if (_sliderMinLine != null)
        {
          _sliderMinLine.Opacity = 0;
        }
      }
    }

    /// <summary>
    /// Same linear placement as the minimum marker, but for LowValue. The label is raised by a
    /// quarter of its height, the description label is centred on the line, and both the line and
    /// the description are faded out when a required part is missing.
    /// </summary>
    private void UpdateLowValueLabelPosition()
    {

      if (_lowValueLabel != null && _sliderBar != null && _horizontalBar != null)
      {
        double barTop = (double)_sliderBar.GetValue(Canvas.TopProperty);
        double barBottom = (double)_horizontalBar.GetValue(Canvas.TopProperty);

        double barHeight = barBottom - barTop;
        double lowValueRelation = MaxPayment > 0  ? LowValue / MaxPayment : 0;
        double lowValueRelativePosition = barBottom - (barHeight * lowValueRelation);

        _lowValueLabel.SetValue(Canvas.TopProperty, lowValueRelativePosition - (_lowValueLabel.ActualHeight / 4));
        if (_lowValueLine != null)
        {
          _lowValueLine.Opacity = 1;
          _lowValueLine.SetValue(Canvas.TopProperty, lowValueRelativePosition);
        }
        if (_lowValueDescriptionLabel != null)
        {
          _lowValueDescriptionLabel.Opacity = 1;
          _lowValueDescriptionLabel.SetValue(Canvas.TopProperty, lowValueRelativePosition - (_lowValueDescriptionLabel.ActualHeight / 2));
        }
      }
      else
      {
        if (_lowValueLine != null)
        {
          _lowValueLine.Opacity = 0;
        }
        if (_lowValueDescriptionLabel != null)
        {
          _lowValueDescriptionLabel.Opacity = 0;
        }
      }
    }

    /// <summary>
    /// Centres the zero label on the HorizontalBar's Canvas.Top.
    /// </summary>
    private void UpdateZeroPosition()
    {
      if (_zeroLabel != null && _horizontalBar != null)
      {
        double barBottom = (double)_horizontalBar.GetValue(Canvas.TopProperty);
        _zeroLabel.SetValue(Canvas.TopProperty, barBottom - _zeroLabel.ActualHeight / 2) ;
      }
    }

    /// <summary>
    /// Order matters here. The labels are placed first because HideBlockingLabels compares their
    /// Canvas.Top with the current value label. SetSlider reads SliderMinLine's freshly set
    /// Canvas.Top as its lower stop, and then repeats HideBlockingLabels after moving the slider.
    /// </summary>
    public void UpdatePositions()
    {
      UpdateMaxLabelPosition();
      UpdateMinimumLabelPosition();
      UpdateLowValueLabelPosition();
      UpdateZeroPosition();
      HideBlockingLabels();
      SetSlider();
    }
    #endregion Updaters

    /// <summary>
    /// Moves the VerticalSlider so the thumb's centre sits at CurrentValue on the bar. Example:
    /// barTop 40, barBottom 240, MaxPayment 1000, CurrentValue 600 and a thumb 20 high give target
    /// = 240 - 120 - 10 = 110. The target is then clamped between half a thumb above the bar top
    /// and half a thumb above SliderMinLine, so values above MaxPayment or below MinPayment are
    /// drawn at those stops.
    /// </summary>
    private void SetSlider()
    {
      if (SliderBar == null || SliderMinLine == null || HorizontalBar == null || VerticalSlider == null)
        return;

      // Uses 17.336 as the thumb height when there is no SliderThumb part.
      double currentHeight = _sliderThumb == null ? 17.336 : _sliderThumb.ActualHeight;

      double topBound = (double)SliderBar.GetValue(Canvas.TopProperty) - (currentHeight / 2);
      double bottomBound = (double)SliderBar.GetValue(Canvas.TopProperty) + SliderBar.Height - (currentHeight / 2);

      double minTop = (double)SliderMinLine.GetValue(Canvas.TopProperty) - (currentHeight / 2);

      double barTop = (double)SliderBar.GetValue(Canvas.TopProperty);
      double barBottom = (double)HorizontalBar.GetValue(Canvas.TopProperty);
      double barHeight = barBottom - barTop;

      double div = CurrentValue / MaxPayment;
      double currentPosition = barHeight * div;
      double target = barBottom - currentPosition - (currentHeight / 2);

      // The top clamp runs first, so if SliderMinLine sits above the bar top, the minimum clamp
      // below wins.
      if (target < topBound) {
        target = topBound;
      }

      if (target > minTop) {
        target = minTop;
      }

      VerticalSlider.SetValue(Canvas.TopProperty, target);

      // The cylinders and label hiding follow every slider move, so they stay in step with each
      // value change.
      ResizeTopCylinder();
      HideBlockingLabels();
    }


    /// <summary>
    /// Turns a vertical drag delta in pixels into a CurrentValue change. The delta is first trimmed
    /// so the slider top stays between topBound and minTop. It is then scaled by MaxPayment /
    /// barHeight and subtracted, because moving down (a positive delta) means a smaller value.
    /// Example: slider top 100, minTop 180 and deltaY 100 give a new top of 200, which exceeds 180,
    /// so the delta becomes 80. With barHeight 200 and MaxPayment 1000, that removes 400 from
    /// CurrentValue. This method expects SliderBar, SliderMinLine and HorizontalBar to be present.
    /// </summary>
    private void SetSliderValue(double deltaY)
    {
      double currentHeight = _sliderThumb == null ? 17.336 : _sliderThumb.ActualHeight;
      double topBound = (double)SliderBar.GetValue(Canvas.TopProperty) - (currentHeight / 2);
      double bottomBound = (double)SliderBar.GetValue(Canvas.TopProperty) + SliderBar.Height - (currentHeight / 2);

      double minTop = (double)SliderMinLine.GetValue(Canvas.TopProperty) - (currentHeight / 2);

      double newTargetTop = (double)VerticalSlider.GetValue(Canvas.TopProperty) + deltaY;

      if (newTargetTop < topBound)
      {
        deltaY = topBound - (double)VerticalSlider.GetValue(Canvas.TopProperty);
      }
      if (newTargetTop > minTop)
      {
        deltaY = minTop - (double)VerticalSlider.GetValue(Canvas.TopProperty);
      }
      double barTop = (double)SliderBar.GetValue(Canvas.TopProperty);
      double barBottom = (double)HorizontalBar.GetValue(Canvas.TopProperty);

      double barHeight = barBottom - barTop;
      double div = deltaY / barHeight;
      double value = MaxPayment * div;
      double newCurrentValue = CurrentValue - value;
      _delta = deltaY;
      // Assigning CurrentValue runs its change callback, which moves the slider through SetSlider
      // when CurrentValueLabel exists; this method never moves the slider itself.
      CurrentValue = newCurrentValue;
    }

    #region Cylinder operations
    /// <summary>
    /// Returns the distance from the bar top down to the value's level; barTop itself is not added.
    /// Example: barHeight 200, MaxPayment 1000 and value 250 give 200 * 0.75 = 150. Returns 0 when
    /// either bar is missing.
    /// </summary>
    private double GetCylinderPosition(double value)
    {
      if (SliderBar == null || HorizontalBar == null)
        return 0;
      double barTop = (double)SliderBar.GetValue(Canvas.TopProperty);
      double barBottom = (double)HorizontalBar.GetValue(Canvas.TopProperty);
      double barHeight = barBottom - barTop;
      double div = value / MaxPayment;
      double target = barHeight * (1 - div);
      return target;
    }

    /// <summary>
    /// Stacks the two cylinders. The upper one runs from CurrentValue down to LowValue, and the
    /// lower one runs from LowValue down to InterestBase's current Canvas.Top. Nothing happens
    /// unless all seven cylinder parts exist.
    /// </summary>
    private void ResizeTopCylinder()
    {
      if (InterestBarrel == null ||
           InterestTop == null ||
           InterestBase == null ||
           PrincipalTop == null ||
            PrincipalGlassTop == null ||
           PrincipalBarrel == null ||
           PrincipalBase == null) {
        return;
      }
      double currentValueTop = GetCylinderPosition(CurrentValue);
      double lowValueTop = GetCylinderPosition(LowValue);
      double bottomCylinderBottom = (double)InterestBase.GetValue(Canvas.TopProperty);

      PositionCylinderPart(currentValueTop, PrincipalTop);
      PositionCylinderPart(currentValueTop, PrincipalGlassTop);
      // Barrels are shifted down by 20, while their height still covers the full distance from top
      // to bottom.
      PositionCylinderPart(currentValueTop, lowValueTop, PrincipalBarrel, 20);
      PositionCylinderPart(lowValueTop, PrincipalBase);

      PositionCylinderPart(lowValueTop, InterestTop);
      PositionCylinderPart(lowValueTop, bottomCylinderBottom, InterestBarrel, 20);
    }

    private void PositionCylinderPart(double top, Ellipse part)
    {
      part.SetValue(Canvas.TopProperty, top);
    }
    /// <summary>
    /// The height is floored at 0 when bottom lies above top, such as when CurrentValue is below
    /// LowValue, because a negative Height is not a valid element size.
    /// </summary>
    private void PositionCylinderPart(double top, double bottom, Rectangle part, double topOffset)
    {
      part.SetValue(Canvas.TopProperty, top + topOffset);
      part.Height = bottom - top > 0 ? bottom - top : 0;
    }
    #endregion Cylinder operations

    #region Helpers
    /// <summary>
    /// Adds the slider's Canvas.Top to the current value label's own Canvas.Top, treating the
    /// label's offset as relative to the moving slider. That gives the vertical band the label
    /// occupies.
    /// </summary>
    private void HideBlockingLabels()
    {
      if (CurrentValueLabel != null && VerticalSlider != null)
      {
        double currentValueHeight = CurrentValueLabel.ActualHeight;
        double currentValueTop = (double)CurrentValueLabel.GetValue(Canvas.TopProperty) + (double)VerticalSlider.GetValue(Canvas.TopProperty);

        HideBlockingLabel(SliderMaxLabel, currentValueHeight, currentValueTop);
        HideBlockingLabel(SliderMinLabel, currentValueHeight, currentValueTop);
        HideBlockingLabel(LowValueLabel, currentValueHeight, currentValueTop);
      }
    }

    /// <summary>
    /// Fades out a label whose vertical span overlaps the band. Example: a label from 100 to 116
    /// against a band from 110 to 130 gives 116 &gt; 110 and 100 &lt; 130, so the label is hidden.
    /// The comparisons are strict, so spans that only touch at an edge stay visible. Opacity is
    /// used rather than visibility, so the label keeps its layout space.
    /// </summary>
    private void HideBlockingLabel(TextBlock label, double sliderHeight, double sliderTop)
    {
      if (label != null)
      {
        double labelHeight = label.ActualHeight;
        double labelTop = (double)label.GetValue(Canvas.TopProperty);
        if (labelHeight + labelTop > sliderTop && labelTop < sliderTop + sliderHeight)
        {
          label.Opacity = 0;
        }
        else
        {
          label.Opacity = 1;
        }
      }
    }
    #endregion Helpers

    #region Mouse Operations

    /// <summary>
    /// Records where the drag starts and captures the mouse, so moves and the button release still
    /// reach this element when the pointer leaves it.
    /// </summary>
    private void _verticalSlider_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      _isMouseDown = true;
      _originMouseX = e.GetPosition(null).X;
      _originMouseY = e.GetPosition(null).Y;
      (sender as FrameworkElement).CaptureMouse();
    }

    /// <summary>
    /// Releasing capture and clearing the flag ends the drag; later moves are ignored.
    /// </summary>
    private void _verticalSlider_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      (sender as FrameworkElement).ReleaseMouseCapture();
      _isMouseDown = false;
    }

    /// <summary>
    /// Each move applies only the distance since the previous event and then makes the current
    /// point the new origin. Clamping in SetSliderValue therefore applies step by step.
    /// </summary>
    private void _verticalSlider_MouseMove(object sender, MouseEventArgs e)
    {
      if (_isMouseDown)
      {
        _currentMouseX = e.GetPosition(null).X;
        _currentMouseY = e.GetPosition(null).Y;
        double deltaY = _currentMouseY - _originMouseY;
        SetSliderValue(deltaY);
        _originMouseX = _currentMouseX;
        _originMouseY = _currentMouseY;
      }
    }
    #endregion Mouse Operations
  }
}
