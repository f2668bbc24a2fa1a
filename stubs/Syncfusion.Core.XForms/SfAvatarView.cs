// Stand-in for Syncfusion.XForms.AvatarView.SfAvatarView (Syncfusion.Core.XForms): a bordered view that shows its image.
using Syncfusion.XForms.Border;
using Xamarin.Forms;

namespace Syncfusion.XForms.AvatarView
{
    public enum ContentType
    {
        Initials,
        Image,
        Custom
    }

    public enum AvatarShape
    {
        Circle
    }

    public enum AvatarSize
    {
        Medium,
        ExtraLarge
    }

    /// <summary>
    /// An avatar: its Content is an Image showing ImageSource.
    /// </summary>
    public class SfAvatarView : SfBorder
    {
        /// <summary>
        /// ContentType is only stored here: the image shows whatever the type, while Syncfusion's
        /// avatar draws initials for Initials and the image only for Image.
        /// </summary>
        public static readonly BindableProperty ContentTypeProperty =
            BindableProperty.Create(nameof(ContentType), typeof(ContentType), typeof(SfAvatarView), ContentType.Initials);

        public static readonly BindableProperty AvatarShapeProperty =
            BindableProperty.Create(nameof(AvatarShape), typeof(AvatarShape), typeof(SfAvatarView), AvatarShape.Circle);

        public static readonly BindableProperty AvatarSizeProperty =
            BindableProperty.Create(nameof(AvatarSize), typeof(AvatarSize), typeof(SfAvatarView), AvatarSize.Medium);

        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(SfAvatarView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfAvatarView)bindable)._image.Source = (ImageSource)newValue);

        public static readonly BindableProperty InitialsColorProperty =
            BindableProperty.Create(nameof(InitialsColor), typeof(Color), typeof(SfAvatarView), Color.Default);

        public static readonly BindableProperty ShadowColorProperty =
            BindableProperty.Create(nameof(ShadowColor), typeof(Color), typeof(SfAvatarView), Color.Default);

        private readonly Image _image = new Image { Aspect = Aspect.AspectFill };

        public SfAvatarView()
        {
            Content = _image;
        }

        public ContentType ContentType
        {
            get => (ContentType)GetValue(ContentTypeProperty);
            set => SetValue(ContentTypeProperty, value);
        }

        public AvatarShape AvatarShape
        {
            get => (AvatarShape)GetValue(AvatarShapeProperty);
            set => SetValue(AvatarShapeProperty, value);
        }

        public AvatarSize AvatarSize
        {
            get => (AvatarSize)GetValue(AvatarSizeProperty);
            set => SetValue(AvatarSizeProperty, value);
        }

        public ImageSource ImageSource
        {
            get => (ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        public Color InitialsColor
        {
            get => (Color)GetValue(InitialsColorProperty);
            set => SetValue(InitialsColorProperty, value);
        }

        public Color ShadowColor
        {
            get => (Color)GetValue(ShadowColorProperty);
            set => SetValue(ShadowColorProperty, value);
        }
    }
}
