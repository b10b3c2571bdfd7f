namespace BusinessLab.Properties;

/// <summary>
///   Uma classe de recurso fortemente tipada, para pesquisar cadeias de caracteres localizadas etc.
/// </summary>
// Essa classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
// por meio de uma ferramenta como ResGen ou Visual Studio.
// Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
// com a opção /str, ou recrie o projeto do VS.
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal class Resources
{
    private static global::System.Resources.ResourceManager resourceMan;
    private static global::System.Globalization.CultureInfo resourceCulture;

    internal Resources()
    {
    }

    /// <summary>
    ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if (object.ReferenceEquals(resourceMan, null))
            {
                var temp = new global::System.Resources.ResourceManager("BusinessLab.Properties.Resources", typeof(Resources).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }

    /// <summary>
    ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
    ///   pesquisas de recursos que usam essa classe de recurso fortemente tipada.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture
    {
        get
        {
            return resourceCulture;
        }
        set
        {
            resourceCulture = value;
        }
    }

    /// <summary>
    ///   Procura um recurso localizado do tipo System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap Assinatura_Zalberio
    {
        get
        {
            object obj = ResourceManager.GetObject("Assinatura_Zalberio", resourceCulture);
            return (global::System.Drawing.Bitmap)obj;
        }
    }

    /// <summary>
    ///   Procura um recurso localizado do tipo System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap Assinatura_Zalberio_2
    {
        get
        {
            object obj = ResourceManager.GetObject("Assinatura_Zalberio_2", resourceCulture);
            return (global::System.Drawing.Bitmap)obj;
        }
    }

    /// <summary>
    ///   Procura um recurso localizado do tipo System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap footer_evsatro
    {
        get
        {
            object obj = ResourceManager.GetObject("footer_evsatro", resourceCulture);
            return (global::System.Drawing.Bitmap)obj;
        }
    }

    /// <summary>
    ///   Procura um recurso localizado do tipo System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap footer_evsatro_2
    {
        get
        {
            object obj = ResourceManager.GetObject("footer_evsatro_2", resourceCulture);
            return (global::System.Drawing.Bitmap)obj;
        }
    }

    /// <summary>
    ///   Procura um recurso localizado do tipo System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap header_evsatro
    {
        get
        {
            object obj = ResourceManager.GetObject("header_evsatro", resourceCulture);
            return (global::System.Drawing.Bitmap)obj;
        }
    }

    /// <summary>
    ///   Procura um recurso localizado do tipo System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap header_evsatro_2
    {
        get
        {
            object obj = ResourceManager.GetObject("header_evsatro_2", resourceCulture);
            return (global::System.Drawing.Bitmap)obj;
        }
    }

    /// <summary>
    ///   Procura um recurso localizado do tipo System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap header_evsatro1
    {
        get
        {
            object obj = ResourceManager.GetObject("header_evsatro1", resourceCulture);
            return (global::System.Drawing.Bitmap)obj;
        }
    }

    /// <summary>
    ///   Procura um recurso localizado do tipo System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap info_talrania
    {
        get
        {
            object obj = ResourceManager.GetObject("info talrania", resourceCulture);
            return (global::System.Drawing.Bitmap)obj;
        }
    }

    /// <summary>
    ///   Procura um recurso localizado do tipo System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap logo_talrania_novo
    {
        get
        {
            object obj = ResourceManager.GetObject("logo talrania_novo", resourceCulture);
            return (global::System.Drawing.Bitmap)obj;
        }
    }

    /// <summary>
    ///   Procura um recurso localizado do tipo System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap logocab
    {
        get
        {
            object obj = ResourceManager.GetObject("logocab", resourceCulture);
            return (global::System.Drawing.Bitmap)obj;
        }
    }

    /// <summary>
    ///   Procura um recurso localizado do tipo System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap logocab1
    {
        get
        {
            object obj = ResourceManager.GetObject("logocab1", resourceCulture);
            return (global::System.Drawing.Bitmap)obj;
        }
    }

    /// <summary>
    ///   Procura um recurso localizado do tipo System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap logorodape
    {
        get
        {
            object obj = ResourceManager.GetObject("logorodape", resourceCulture);
            return (global::System.Drawing.Bitmap)obj;
        }
    }

    /// <summary>
    ///   Procura um recurso localizado do tipo System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap logorodape1
    {
        get
        {
            object obj = ResourceManager.GetObject("logorodape1", resourceCulture);
            return (global::System.Drawing.Bitmap)obj;
        }
    }

    /// <summary>
    ///   Procura um recurso localizado do tipo System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap logorodape11
    {
        get
        {
            object obj = ResourceManager.GetObject("logorodape11", resourceCulture);
            return (global::System.Drawing.Bitmap)obj;
        }
    }

    /// <summary>
    ///   Procura um recurso localizado do tipo System.Drawing.Bitmap.
    /// </summary>
    internal static global::System.Drawing.Bitmap logotipo_talrania_02_02
    {
        get
        {
            object obj = ResourceManager.GetObject("logotipo-talrania-02-02", resourceCulture);
            return (global::System.Drawing.Bitmap)obj;
        }
    }
}
