/*
 * Gives typed access to ASP.NET profile values. Each property reads or writes a named profile
 * property through ProfileBase and casts the stored object to its CLR type. GetProfile builds the
 * profile object for another user name. This class caches nothing; every access goes through
 * ProfileBase.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// Summary description for Profile
/// </summary>
public class ProfileCommon : System.Web.Profile.ProfileBase
{
	public ProfileCommon()
	{
	}

    public virtual string FullName
    {
        // The string passed to GetPropertyValue and SetPropertyValue must match a profile property
        // defined in configuration. Every property here uses the same name in both accessors.
        get { return ((string)(this.GetPropertyValue("FullName"))); }
        set { this.SetPropertyValue("FullName", value); }
    }

    public virtual string City
    {
        get { return ((string)(this.GetPropertyValue("City"))); }
        set { this.SetPropertyValue("City", value); }
    }

    public virtual string Avartar
    {
        get { return ((string)(this.GetPropertyValue("Avartar"))); }
        set { this.SetPropertyValue("Avartar", value); }
    }
    public virtual string Yahoo
    {
        get { return ((string)(this.GetPropertyValue("Yahoo"))); }
        set { this.SetPropertyValue("Yahoo", value); }
    }

    public virtual decimal Money
    {
        // Money is the only non-string property, so this cast unboxes: the stored value must be a
        // decimal, and a null makes the cast throw.
        get { return ((decimal)(this.GetPropertyValue("Money"))); }
        set { this.SetPropertyValue("Money", value); }
    }
    public virtual string Birthday
    {
        get { return ((string)(this.GetPropertyValue("Birthday"))); }
        set { this.SetPropertyValue("Birthday", value); }
    }

    public virtual string Mobile
    {
        get { return ((string)(this.GetPropertyValue("Mobile"))); }
        set { this.SetPropertyValue("Mobile", value); }
    }

    public virtual string Address
    {
        get { return ((string)(this.GetPropertyValue("Address"))); }
        set { this.SetPropertyValue("Address", value); }
    }

    public virtual string Gender
    {
        get { return ((string)(this.GetPropertyValue("Gender"))); }
        set { this.SetPropertyValue("Gender", value); }
    }

    public virtual string Skype
    {
        get { return ((string)(this.GetPropertyValue("Skype"))); }
        set { this.SetPropertyValue("Skype", value); }
    }

    public virtual string UserName
    {
        get { return ((string)(this.GetPropertyValue("UserName"))); }
        set { this.SetPropertyValue("UserName", value); }
    }

    public virtual string Email
    {
        get { return ((string)(this.GetPropertyValue("Email"))); }
        set { this.SetPropertyValue("Email", value); }
    }
    public virtual ProfileCommon GetProfile(string username)
    {
        // ProfileBase.Create returns the configured profile type. The cast succeeds only when that
        // type is ProfileCommon or derives from it.
        return (ProfileCommon)ProfileCommon.Create(username);
    }

}
