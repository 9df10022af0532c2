/*
 * Loads a module assembly from the application startup folder, scans its types for marker
 * attributes, and creates controller instances by reflection. When the file is missing, each
 * loader retries with "FendaFen\UVM" in the path replaced by "PcsBin". GetTypeView sorts the
 * module into a view-kind string and hands the created view or form back through ref parameters.
 * The other loaders construct matching controllers with a View, a Lookup or no arguments and
 * invoke a named method on them. Several of them read the shared `view` field to pick constructor
 * arguments, and LoadDLLView also writes to it.
 */
using System;
using System.Data;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace PriteVik
{
   public partial class Intf:Base
    {
       /// <summary>
       /// Every type in the assembly is visited and later matches overwrite earlier ones, so with
       /// several marked types the returned string and _form reflect the last match. The assembly
       /// is loaded before the try block, so a load failure propagates to the caller. Only
       /// exceptions raised while scanning or constructing are shown in a message box, and the
       /// string gathered so far is still returned.
       /// </summary>
       public  string GetTypeView(string _filename ,ref Base  _form,ref View viewCustom)
       {

           // incarca assembly

           string filename = ApplicationStartupPath + @"\" + _filename;
           Assembly uvmFile;

           // The full path is built as startup path + "\" + _filename. Only when that file does
           // not exist is the fallback path tried, and no existence check is made for the
           // fallback.
           if (File.Exists(filename))
               uvmFile = Assembly.LoadFrom(filename);
           else
               uvmFile = Assembly.LoadFrom(filename.Replace(@"FendaFen\UVM", @"PcsBin"));

           object[] attribs = null;

           string retorn= string.Empty;

           try
           {
               // GetTypes is inside the try, so a ReflectionTypeLoadException is caught and
               // reported here.
               Type[] fileTypes = uvmFile.GetTypes();
               for (int i = 0; i < fileTypes.Length; i++)
               {

                   Type type = fileTypes[i];
                   attribs = type.GetCustomAttributes(typeof(ViewClassAttribute), false);

                   if (attribs.Length > 0)
                   {
                       // View classes must have a constructor taking one bool. They receive true,
                       // and the return string is left unchanged.
                       viewCustom = (View)Activator.CreateInstance(type, new object[] { true });
                   }
                   else
                   {
                       attribs = type.GetCustomAttributes(typeof(MainClassAttribute), false);
                       if (attribs.Length > 0)
                       {
                            // A main class marked NoView yields "not view" and leaves _form
                            // untouched. Otherwise the form is created with its parameterless
                            // constructor.
                            attribs = type.GetCustomAttributes(typeof(NoViewAttribute), false);
                            if (attribs.Length > 0)
                                retorn = "not view";
                            else
                                _form = (Base)Activator.CreateInstance(type);
                       }
                       else
                       {
                           attribs = type.GetCustomAttributes(typeof(EditorClassAttribute), false);
                           if (attribs.Length > 0)
                               {                           
                                // An editor form is always instantiated before its view kind is
                                // examined, so its constructor runs even when it is marked NoView.
                                _form = (Base)Activator.CreateInstance(type);
                                // The checks run in a fixed order and each match overwrites the
                                // previous one. For example, a type carrying both ViewGrid and
                                // ViewTree returns "x", not "col".
                                attribs = type.GetCustomAttributes(typeof(ViewGridAttribute), false);
                                   if (attribs.Length > 0)
                                       retorn = "col";
                                   attribs = type.GetCustomAttributes(typeof(ViewGridEditAttribute), false);
                                   if (attribs.Length>0)
                                       retorn = "gridedit";
                                   attribs = type.GetCustomAttributes(typeof(ViewTreeAttribute), false);
                                   if (attribs.Length > 0)
                                       retorn = "x";
                                   attribs = type.GetCustomAttributes(typeof(ViewTreeListAttribute), false);
                                   if (attribs.Length > 0)
                                       retorn = "treelist";
                                   attribs = type.GetCustomAttributes(typeof(ViewTreeListDocumentAttribute), false);
                                   if (attribs.Length > 0)
                                       retorn = "list";
                                   attribs = type.GetCustomAttributes(typeof(ViewXTreeListAttribute), false);
                                   if (attribs.Length > 0)
                                       retorn = "xml";
                                   // NoView is checked last, so it overrides any view kind found
                                   // above.
                                   attribs = type.GetCustomAttributes(typeof(NoViewAttribute), false);
                                   if (attribs.Length > 0)
                                       retorn = "not view";
                               }
                       }
                   }

               }

           }
           catch (Exception ex)
           {
               // Activator.CreateInstance wraps constructor exceptions in a
               // TargetInvocationException. Showing the inner message surfaces the controller's
               // own error.
               MessageBox.Show((ex.InnerException ?? ex).Message);
               

           }
// An empty string means no editor or main type produced a view kind.
return retorn;
       }

       /// <summary>
       /// Passing an empty path makes the full overload invoke BranerexStart with no arguments.
       /// </summary>
       public void LoadDLLDocumentView(string _filename)
       {
           //incarca un document
           LoadDLLDocumentView(_filename, string.Empty, false);


       }
       /// <summary>
       /// Stops at the first editor type not marked as a view class. That type must have a
       /// constructor accepting _view. If no type qualifies, the method returns without doing
       /// anything.
       /// </summary>
       public void LoadDLLView(string _filename, View _view)
       {
           // incarca un controler cu view

           string filename = ApplicationStartupPath + @"\" + _filename;
           Assembly uvmFile;

           if (File.Exists(filename))
               uvmFile = Assembly.LoadFrom(filename);
           else
               uvmFile = Assembly.LoadFrom(filename.Replace(@"FendaFen\UVM", @"PcsBin"));
           object[] attribs = null;

           Type[] fileTypes = uvmFile.GetTypes();
           for (int i = 0; i < fileTypes.Length; i++)
           {

               Type type = fileTypes[i];
               attribs = type.GetCustomAttributes(typeof(EditorClassAttribute), false);
               if (attribs.Length > 0)
               {
                   attribs = type.GetCustomAttributes(typeof(ViewClassAttribute), false);
                   if (attribs.Length == 0)
                   {
                       object myClass = Activator.CreateInstance(type, _view);
                       // This sets the save type on the instance's `view` field, not on the _view
                       // argument. It is done before BranerexView runs.
                       if (myClass is BaseEntityFiles || myClass is BaseDetails)
                           view.BranerexSaveType = SaveType.Entity;
                       MethodInfo method = type.GetMethod(BranerexMethods.BranerexView);

                       // A qualifying type without BranerexView throws instead of moving on to the
                       // next type.
                       if (method != null)
                       {
                           method.Invoke(myClass, null);
                           return;
                       }
                       else
                           throw new Exception("Eroare interna! Nu s-au incarcat view!");
                   }
               }
           }
       }

       /// <summary>
       /// Looks for the first type exposing _methodname and invokes it on an instance built with
       /// _lookup. Non-view types that lack the method and are not editors are skipped, whereas
       /// view types are only considered when they are also editors.
       /// </summary>
       public void LoadDLLLookup(string _filename,string _methodname, Lookup _lookup)
       {
           // incarca un controler cu lookup

           string filename = ApplicationStartupPath + @"\" + _filename;
           Assembly uvmFile;

           if (File.Exists(filename))
               uvmFile = Assembly.LoadFrom(filename);
           else
               uvmFile = Assembly.LoadFrom(filename.Replace(@"FendaFen\UVM", @"PcsBin"));
           object[] attribs = null;

           Type[] fileTypes = uvmFile.GetTypes();
           for (int i = 0; i < fileTypes.Length; i++)
           {

               Type type = fileTypes[i];
               attribs = type.GetCustomAttributes(typeof(ViewClassAttribute), false);
               if (attribs.Length == 0)
               {


                   // Every non-view type reached here is constructed with _lookup before the
                   // method lookup. A type without a constructor accepting a Lookup makes
                   // Activator throw and ends the scan.
                   object myClass = Activator.CreateInstance(type, _lookup);
                   MethodInfo method = type.GetMethod(_methodname);

                   if (method != null)
                   {
                       method.Invoke(myClass, null);
                       return;
                   }

                   // Reached only when the first instance lacked the method. The second
                   // construction is followed by the same lookup, so for an editor this path
                   // always throws.
                   attribs = type.GetCustomAttributes(typeof(EditorClassAttribute), false);
                   if (attribs.Length > 0)
                   {
                        myClass = Activator.CreateInstance(type, _lookup);
                       method = type.GetMethod(_methodname);

                       if (method != null)
                       {
                           method.Invoke(myClass, null);
                           return;
                       }
                       else
                           throw new Exception(string.Format("The method {0} cada in the controler!", _methodname));
                   }
               }
               else
               {
                   // View-class types qualify only when also marked as editors. Missing the method
                   // throws rather than continuing.
                   attribs = type.GetCustomAttributes(typeof(EditorClassAttribute), false);
                   if (attribs.Length > 0)
                   {
                       object myClass = Activator.CreateInstance(type, _lookup);
                       MethodInfo method = type.GetMethod(_methodname);

                       if (method != null)
                       {
                           method.Invoke(myClass, null);
                           return;
                       }
                       else
                           throw new Exception(string.Format("The method {0} cada in the controler!", _methodname));
                   }

               }
           }
       }
        /// <summary>
        /// There is no return after the invoke, so every editor type not marked as a view is
        /// configured and its method called. Each such type needs a parameterless constructor and
        /// must derive from Base, or the cast fails.
        /// </summary>
        public void LoadDocumentComboEdit(string _filename, string _methodname, string _keyValue, string _displayField, string _keyField, DataTable _dtAddCombo, branerexComboBoxEdit ctrl)
       {
            // incarca un controler cu lookup

           string filename = ApplicationStartupPath + @"\" + _filename;
           Assembly uvmFile;

           if (File.Exists(filename))
               uvmFile = Assembly.LoadFrom(filename);
           else
               uvmFile = Assembly.LoadFrom(filename.Replace(@"FendaFen\UVM", @"PcsBin"));

           object[] attribs = null;

           Type[] fileTypes = uvmFile.GetTypes();
           for (int i = 0; i < fileTypes.Length; i++)
           {

               Type type = fileTypes[i];
               //  search form edit
               attribs = type.GetCustomAttributes(typeof(EditorClassAttribute), false);
               if (attribs.Length > 0)
               {
                   attribs = type.GetCustomAttributes(typeof(ViewClassAttribute), false);
                   if (attribs.Length == 0)
                   {

                       object myClass = Activator.CreateInstance(type);
                       MethodInfo method = type.GetMethod(_methodname);

                       // The key value, key and display fields, table and parent control are
                       // assigned before the invoke. The target method therefore sees them already
                       // set, and the combo is bound to the same DataTable it edits.
                       if (method != null)
                       {
                           ((Base)myClass).comboKeyValue = _keyValue;
                           ((Base)myClass).PrimaryKeyColumn = _keyField;
                           ((Base)myClass).comboDisplayField = _displayField;
                           ((Base)myClass).MainTable = _dtAddCombo;
                           ((Base)myClass).comboControlParent = ctrl;
                           ctrl.DataSource = _dtAddCombo;
                           method.Invoke(myClass, null);
                       }
                       else
                           throw new Exception(string.Format("The method {0} cada in the controler!", _methodname));

                   }
               }

           }
       }

       /// <summary>
       /// Main and editor types both qualify. With the `view` field null every type is built
       /// without arguments. Otherwise NoView types get no arguments and the rest receive `view`.
       /// </summary>
       public void LoadDLLDocumentView(string _filename, string path, bool bStareFisier)
       {
           string filename = ApplicationStartupPath + @"\" + _filename;
           Assembly uvmFile;

           if (File.Exists(filename))
               uvmFile = Assembly.LoadFrom(filename);
           else
               uvmFile = Assembly.LoadFrom(filename.Replace(@"FendaFen\UVM", @"PcsBin"));
           object[] attribs = null;

           Type[] fileTypes = uvmFile.GetTypes();
           for (int i = 0; i < fileTypes.Length; i++)
           {

               Type type = fileTypes[i];
               if (type.GetCustomAttributes(typeof(MainClassAttribute), false).Length > 0 || type.GetCustomAttributes(typeof(EditorClassAttribute), false).Length > 0)
               {
                   object myClass = null;
                   if (view == null)
                       myClass = Activator.CreateInstance(type);
                   else
                   {
                       attribs = type.GetCustomAttributes(typeof(NoViewAttribute), false);
                       if (attribs.Length > 0)
                           myClass = Activator.CreateInstance(type );
                       else
                           myClass = Activator.CreateInstance(type, view);

                   }
                   MethodInfo method = type.GetMethod(BranerexMethods.BranerexStart);
                   if (method != null)
                   {
                       if (!string.IsNullOrEmpty(path))
                       {
                           // With a non-empty path the start method receives (Intf, path,
                           // bStareFisier), so its signature must take those three parameters.
                           // Only the first matching type is started.
                           method.Invoke(myClass, new object[] { Intf, path, bStareFisier });
                           return;


                       }

                       // With an empty path there is no return, so the loop goes on and every
                       // matching type has BranerexStart invoked.
                       method.Invoke(myClass, null);


                   }
                   else

                       throw new Exception(string.Format("The method {0} cada in the controler!", BranerexMethods.BranerexStart));

               }
           }

       }


       /// <summary>
       /// Processes every editor type in the assembly, since there is no early return. The `view`
       /// field, not _lookup, decides whether the constructor gets arguments: with `view` null the
       /// lookup is never passed.
       /// </summary>
       public void LoadDLLDocumentLookup(string _filename, string _methodname, Lookup _lookup)
       {
           // incarca un controler cu lookup

           string filename = ApplicationStartupPath + @"\" + _filename;
           Assembly uvmFile;

           if (File.Exists(filename))
               uvmFile = Assembly.LoadFrom(filename);
           else
               uvmFile = Assembly.LoadFrom(filename.Replace(@"FendaFen\UVM", @"PcsBin"));
           object[] attribs = null;

           Type[] fileTypes = uvmFile.GetTypes();
           for (int i = 0; i < fileTypes.Length; i++)
           {

               Type type = fileTypes[i];
               attribs = type.GetCustomAttributes(typeof(EditorClassAttribute), false);
               if (attribs.Length > 0)
               {
                   object myClass = null;
                   if (view == null)
                       myClass = Activator.CreateInstance(type);
                   else
                   {
                       attribs = type.GetCustomAttributes(typeof(NoViewAttribute), false);
                       if (attribs.Length > 0)
                           myClass = Activator.CreateInstance(type);
                       else
                           myClass = Activator.CreateInstance(type, _lookup);
                   }
                   // The method is invoked with no arguments, so _methodname must resolve to a
                   // public parameterless instance method. A missing method throws and stops the
                   // remaining types.
                   MethodInfo method = type.GetMethod(_methodname);
                   if (method != null)
                   {
                       method.Invoke(myClass, null);
                   }
                   else
                       throw new Exception(string.Format("The method {0} cada in the controler!", _methodname));
               }
           }
       }
    }
}
