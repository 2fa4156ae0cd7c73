namespace App
{
    // The pages MainForm adds to its body panel that have no content of their own in this source.
    // Each key that the code opens and no other page carries is the Title of one of them; no key is
    // left for Page16..Page22, which stay hidden.
    /// <summary>
    /// The first page: when shown, its soft keys open the choice of steps (QuestionForm), the
    /// dashboard (MainForm6) and the pressure check (PreviewForm) by their keys.
    /// </summary>
    public sealed class Page02 : BaseForm
    {
        public Page02()
        {
            Title = StringTable.GetString(35628);
            InstanceHolder0802.Register(this, new System.EventHandler(this.HandleShown));
        }

        private void HandleShown(object sender, System.EventArgs e)
        {
            if (Visible)
            {
                StateManager.Clear();
                StateManager.Register(0, CommandKeys.Images, StateManager.State.Enabled, () => ClientOptions.ShowTopic(StringTable.GetString(33994)));
                StateManager.Register(1, CommandKeys.Images, StateManager.State.Enabled, () => ClientOptions.ShowTopic(StringTable.GetString(20714)));
                StateManager.Register(2, CommandKeys.Images, StateManager.State.Enabled, () => ClientOptions.ShowTopic(StringTable.GetString(21905)));
            }
        }
    }

    public sealed class Page03 : BaseForm
    {
        public Page03()
        {
            Title = StringTable.GetString(20879);
        }
    }

    public sealed class Page05 : BaseForm
    {
        public Page05()
        {
            Title = StringTable.GetString(24886);
        }
    }

    public sealed class Page07 : BaseForm
    {
        public Page07()
        {
            Title = StringTable.GetString(23835);
        }
    }

    public sealed class Page08 : BaseForm
    {
        public Page08()
        {
            Title = StringTable.GetString(32233);
        }
    }

    public sealed class Page12 : BaseForm
    {
        public Page12()
        {
            Title = StringTable.GetString(32777);
        }
    }

    public sealed class Page13 : BaseForm
    {
        public Page13()
        {
            Title = StringTable.GetString(25183);
        }
    }

    public sealed class Page14 : BaseForm
    {
        public Page14()
        {
            Title = StringTable.GetString(42904);
        }
    }

    public sealed class Page15 : BaseForm
    {
        public Page15()
        {
            Title = StringTable.GetString(32177);
        }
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
