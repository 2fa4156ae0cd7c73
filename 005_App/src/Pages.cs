namespace App
{
    // The pages MainForm adds to its body panel that have no content of their own in this source.
    public sealed class Page02 : BaseForm
    {
    }

    public sealed class Page03 : BaseForm
    {
    }

    public sealed class Page05 : BaseForm
    {
    }

    public sealed class Page07 : BaseForm
    {
    }

    public sealed class Page08 : BaseForm
    {
    }

    public sealed class Page12 : BaseForm
    {
    }

    public sealed class Page13 : BaseForm
    {
    }

    public sealed class Page14 : BaseForm
    {
    }

    public sealed class Page15 : BaseForm
    {
    }

    public sealed class Page16 : BaseForm
    {
    }

    public sealed class Page17 : BaseForm
    {
    }

    public sealed class Page18 : BaseForm
    {
    }

    public sealed class Page19 : BaseForm
    {
    }

    public sealed class Page20 : BaseForm
    {
    }

    public sealed class Page21 : BaseForm
    {
    }

    public sealed class Page22 : BaseForm
    {
    }
}
