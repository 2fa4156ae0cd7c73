/*
 * Shows a form that holds a media player control and a picture box, and it also implements a
 * message filter. The constructor builds the controls, takes the title and color from the string
 * table, registers Form_Shown as a handler, and loads the video through OpenVideo. Form_Shown
 * starts playback once the form is visible. PreFilterMessage reacts to one message code by acting
 * on the player and then running the same Holder142 step.
 */
namespace App
{
public sealed class PlayerForm : BaseForm, System.Windows.Forms.IMessageFilter
{
   #region Fields
   private System.ComponentModel.IContainer Components;
   private System.Windows.Forms.PictureBox  pictureBox;
   private AxWMPLib.AxWindowsMediaPlayer    player;
#endregion

/// <summary>
/// InitializeComponent must run first, because OpenVideo and the later steps use the player field
/// that it creates.
/// </summary>
public PlayerForm()  // Constructor
{  InitializeComponent();

   Title     = StringTable.GetString(7634);
   FormColor = Converter2.ToColor(StringTable.GetString(43146));

   Holder130.Run(this, ResourceLookup.GetFlag(51736) != 0);

   InstanceHolder0802.Run(this, new System.EventHandler(Form_Shown));

   OpenVideo();
}
#region  Open form
private void OpenVideo ()  // Open form and play video
{    InstanceHolder0922.Invoke(SingletonHolder0822.Invoke(player),
        ResourceLookup.GetFlag(51632) != 0);

   // File URL
     InstanceHolder0352.Invoke(player,
        HostInfo2.VideoFile);

   Holder1142.Invoke(SingletonHolder0822.Invoke(player),
      StringTable.GetString(17502), ResourceLookup.GetFlag(51636) != 0);
}
#endregion
#region  Form_Shown: Play video
private void Form_Shown (object d, System.EventArgs e)
{  
   // Playback starts only while the form is visible; otherwise the same Holder142 step as the
   // stop path runs instead.
   if (Visible)
   {  Holder0402.Invoke(PlayerControls.Invoke(player));
      StateManager.Release();

      Holder1292.Run(this);
      return;
   }
   Holder142.Run(this);
}
#endregion
#region  Others
 public override void ApplyState() {}
      // Be empty

public bool PreFilterMessage (ref System.Windows.Forms.Message m)
{   bool handled;
    // Only a message whose code equals flag 51644 takes the else branch. Any other code returns
    // the flag 51640 result unchanged, and under IMessageFilter a true result keeps the message
    // from being dispatched.
    if (MessageCode.Run(ref m) != 
       ResourceLookup.GetFlag(51644))
       handled = ResourceLookup.GetFlag(51640) != 0;
   else
   { handled = ResourceLookup.GetFlag(51648) != 0;

      InstanceHolder088.Invoke
        (PlayerControls.Invoke(player));
      InstanceHolder123.Invoke(player);
      StateSwitch.Run
        (ResourceLookup.GetFlag(51652) != 0);
      Holder142.Run(this);

       bool testMode = ClientOptions.IsSet
         (StringTable.GetString(35628));
   }
   return handled;
}
#endregion

protected override void Dispose (bool disposing)  // Overrides base class
{   if (disposing)
       if (Components != null)
          ComponentDisposer.Invoke(Components);

   InstanceHolder0902.Run(this, disposing);
   // This must be called
}
#region  Suggested code by Designer
private void InitializeComponent()  // Suggested by IDE
{   System.ComponentModel.ComponentResourceManager resources = 
       InstanceHolder124.Run(SingletonHolder0772.Run(typeof(PlayerForm).TypeHandle));

    player = SingletonHolder130.Run();
    pictureBox = Holder0512.Run();

    InitBeginner.Invoke(player);
    InitBeginner.Invoke(pictureBox);
    InstanceHolder1202.Run(this);

    InstanceHolder0652.Invoke(player, ResourceLookup.GetFlag(51656) != 0);
    StaticHolder47.Invoke(player, new System.Drawing.Point(ResourceLookup.GetFlag(51660), ResourceLookup.GetFlag(51664)));
    NameSetter.Invoke(player, StringTable.GetString(17342));
    Holder131.Invoke(player, (System.Windows.Forms.AxHost.State)StaticHolder33.Invoke(resources, StringTable.GetString(17365)));
    SingletonHolder086.Invoke(player, new System.Drawing.Size(ResourceLookup.GetFlag(51668), ResourceLookup.GetFlag(51672)));
    SingletonHolder0782.Invoke(player, ResourceLookup.GetFlag(51676));

    InstanceHolder003.Invoke(pictureBox, TransparentColor.Run());
    BackgroundLayout.Invoke(pictureBox, (System.Windows.Forms.ImageLayout)ResourceLookup.GetFlag(51680));
    StaticHolder47.Invoke(pictureBox, new System.Drawing.Point(ResourceLookup.GetFlag(51684), ResourceLookup.GetFlag(51688)));
    NameSetter.Invoke(pictureBox, StringTable.GetString(20448));
    SingletonHolder086.Invoke(pictureBox, new System.Drawing.Size(ResourceLookup.GetFlag(51692), ResourceLookup.GetFlag(51696)));
    SingletonHolder126.Invoke(pictureBox, (System.Windows.Forms.PictureBoxSizeMode)ResourceLookup.GetFlag(51700));
    InstanceHolder034.Invoke(pictureBox, ResourceLookup.GetFlag(51704));
    InstanceHolder1412.Invoke(pictureBox, ResourceLookup.GetFlag(51708) != 0);

    AutoScaleModeSetter.Run(this, (System.Windows.Forms.AutoScaleMode)ResourceLookup.GetFlag(51712));
    InstanceHolder003.Invoke(this, TransparentColor.Run());

    InstanceHolder0412.Invoke(InstanceHolder094.Run(this), player);
    InstanceHolder0412.Invoke(InstanceHolder094.Run(this), pictureBox);
    NameSetter.Run(this, StringTable.GetString(7634));
    SingletonHolder086.Run(this, new System.Drawing.Size(ResourceLookup.GetFlag(51716), ResourceLookup.GetFlag(51720)));
    ChildIndexSetter.Invoke(InstanceHolder094.Run(this), pictureBox, ResourceLookup.GetFlag(51724));
    ChildIndexSetter.Invoke(InstanceHolder094.Run(this), player, ResourceLookup.GetFlag(51728));

    SingletonHolder1202.Invoke(player);
    SingletonHolder1202.Invoke(pictureBox);
    LayoutResumer.Run(this, ResourceLookup.GetFlag(51732) != 0);
}
#endregion
}
}  // App namespace
