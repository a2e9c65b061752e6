/*
 * Generates C# source for a UI script from this object's hierarchy when Awake runs. initField
 * walks the inspector-assigned transforms and records each one as a field with a component type
 * and a parent path. autoClass then joins using directives, an optional item Vo class and a class
 * whose fields and methods depend on parentType, and writes the result with AutoUtils.writeFile;
 * the two view types also get a companion proxy file. Every string builder reads the shared fields
 * list and the DataGroup name map, so initField must run before them, and getCallMethodSetUIItem
 * reorders fields for everything generated after it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class AutoMonoBehaviour : MonoBehaviour {
    /// <summary>
    /// Left as "default" or empty, the generated class is named after the GameObject with its first
    /// letter upper-cased, so an object "bagView" gives "BagView".
    /// </summary>
    public string className = "default";
    public AutoClassEnum parentType;
    /// <summary>
    /// Empty writes to AutoCs.defaultPath; otherwise output goes to a sub-folder of
    /// AutoCs.scriptPath named with this value upper-cased.
    /// </summary>
    public string classPath;
    /// <summary>
    /// Each entry becomes one public field named after the transform and must sit somewhere under
    /// this object; null entries are skipped.
    /// </summary>
    public List<Transform> tranforms;

    /// <summary>
    /// Filled by initField and read by every generator; getCallMethodSetUIItem sorts it in place.
    /// </summary>
    private List<AutoParam> fields = new List<AutoParam>();
    /// <summary>
    /// Maps each DataGroup field name to the upper-cased name of that group's first child, which
    /// serves as the item class name and, with a Vo suffix, as the list element type.
    /// </summary>
    private Dictionary<string, string> name2DataGroupChildName = new Dictionary<string, string>();

    private Type defaultType = typeof(GameObject);
    private UIState[] states;
    /// <summary>
    /// Checked in this order with no early exit, so a transform carrying several of these gets the
    /// last one listed; with none it stays GameObject.
    /// </summary>
    private List<Type> specialTypes = new List<Type>() { typeof(UILabel), typeof(UISprite), typeof(TweenLoopFill), typeof(UISlider), typeof(DataGroup), typeof(UISelector) };
    /// <summary>
    /// Field type to Vo member type for item renders; UISlider, DataGroup and UISelector fields
    /// have no entry and get no Vo member.
    /// </summary>
    private Dictionary<Type, Type> type2ItemType = new Dictionary<Type, Type>() { { typeof(UILabel), typeof(string) },
                                                                                    { typeof(UISprite), typeof(string) },
                                                                                    { typeof(TweenLoopFill), typeof(float) },
                                                                                    { typeof(GameObject), typeof(bool) },};

    private void Awake()
    {
        autoClass();
    }
    public void autoClass()
    {
        className = AutoUtils.getDefaultName(className, name);
        //判断uistate
        states = this.GetComponents<UIState>();
        //初始化字段
        initField();
        string content = string.Empty;
        content += getUsings();
        content += getClassItemVo();
        content += AutoCs.getNextLine();
        // getClassItemVo returns empty unless parentType is BaseItemRender, so only item renders
        // get a Vo class ahead of the main class.
        content += AutoCs.getClass(className, parentType.ToString(), getStateEnum(string.Format("{0}State", className)), getClassFields(parentType), getContent(parentType));
        AutoUtils.writeFile(AutoUtils.getPath(classPath), className, content);
        if (parentType == AutoClassEnum.ModuleBaseView || parentType == AutoClassEnum.UIBaseView)
        {
            // For example BagView gives BagProxy deriving from UIProxy<BagView>; getClassFields
            // and getContent have no UIProxy case, so the proxy body holds only the state enum,
            // still named after the view, when states exist.
            string proxyClassName = className.Replace("View", "Proxy");
            string proxyParentName = string.Format("UIProxy<{0}>", className);
            content = string.Empty;
            content += getUsings();
            content += AutoCs.getNextLine();
            content += AutoCs.getClass(proxyClassName, proxyParentName, getStateEnum(string.Format("{0}State", className)), getClassFields(AutoClassEnum.UIProxy), getContent(AutoClassEnum.UIProxy));
            AutoUtils.writeFile(AutoUtils.getPath(classPath), proxyClassName, content);
        }

        Debug.LogError(name + " auto success!");
    }

    //初始化字段
    private void initField()
    {
        // Cleared so a repeated autoClass call neither duplicates fields nor throws on the
        // dictionary Add below.
        fields.Clear();
        name2DataGroupChildName.Clear();
        foreach (var tran in tranforms)
        {
            if (tran == null)
                continue;
            var type = defaultType;
            foreach (var sType in specialTypes)
            {
                if (tran.GetComponent(sType) != null)
                {
                    type = sType;
                }
            }

            // Builds the path from this object down to the field's parent: for Root > Panel >
            // Content > btnOk, Content is taken first, then Panel is prefixed, giving
            // "Panel/Content". A direct child gets an empty path. The loop stops only on reaching
            // this transform.
            var parent = tran.parent;
            string parentPath = string.Empty;
            int depth = 0;
            while (parent != transform)
            {
                parentPath = depth == 0 ? parent.name : string.Format("{0}/{1}", parent.name, parentPath);
                depth++;
                parent = parent.parent;
            }

            string modifier = string.Empty;
            fields.Add(new AutoParam(type, tran.name, "public", modifier, parentPath));
            if (type == typeof(DataGroup))
            {
                // A DataGroup needs at least one child, whose name becomes the item class; two
                // DataGroup fields with the same name make Add throw.
                var child = tran.GetChild(0);
                var childName = AutoUtils.getUpperName(child.name);
                name2DataGroupChildName.Add(tran.name, childName);
            }
        }
    }
    //得到item vo
    private string getClassItemVo()
    {
        string content = string.Empty;
        if (parentType != AutoClassEnum.BaseItemRender)
            return content;
        // A leading blank line separates the Vo class from the using directives.
        content += AutoCs.getNextLine();
        string itemVoName = string.Format("{0}Vo", className);
        List<AutoParam> itemVoFields = new List<AutoParam>();
        // Example: lblName (UILabel) and goFlag (GameObject) give Vo members string lblName and
        // bool goFlag.
        foreach (var field in fields)
        {
            if (type2ItemType.ContainsKey(field.type))
                itemVoFields.Add(new AutoParam(type2ItemType[field.type], field.name, field.access));
        }
        string itemMethodContent = string.Empty;
        foreach (var itemVoField in itemVoFields)
        {
            // Each constructor parameter is assigned to the member of the same name through this,
            // for example this.lblName = lblName.
            itemMethodContent += AutoCs.getCallField(new AutoParam(string.Empty, itemVoField.name, string.Empty, string.Empty, "this"), new AutoParam(itemVoField.name));
        }

        itemMethodContent += getDataGroupItemVoContents();

        // The Vo class holds the mapped members plus one List per DataGroup, and a public
        // constructor whose parameters follow the mapped members in field order.
        content += AutoCs.getClass(itemVoName, string.Empty, string.Empty, AutoCs.getFields(itemVoFields) + getDataGroupListFields(),
            AutoCs.getMethod(new AutoParam(string.Empty, itemVoName, "public"), itemVoFields, itemMethodContent));


        return content;
    }


    //得到类中的字段定义
    private string getClassFields(AutoClassEnum parentType)
    {
        string content = string.Empty;
        // Parent types without a case, such as UIProxy, get no fields.
        switch (parentType)
        {
            case AutoClassEnum.MonoBehaviour:
                content += AutoCs.getFields(fields);
                content += getDataGroupListFields();
                break;
            // Item renders leave out the DataGroup lists because those live on the Vo and arrive
            // through updateData.
            case AutoClassEnum.BaseItemRender:
                content += AutoCs.getFields(fields);
                break;
            case AutoClassEnum.ModuleBaseView:
                content += AutoCs.getFields(fields);
                content += getDataGroupListFields();
                break;
            case AutoClassEnum.UIBaseView:
                content += AutoCs.getFields(fields);
                content += getDataGroupListFields();
                break;
        }
        return content;
    }
    private string getContent(AutoClassEnum parentType)
    {
        string content = string.Empty;

        // Order within each case sets member order in the output. The init or Awake generator
        // comes first in every case and sorts fields, so the button handlers that follow use the
        // sorted order.
        switch (parentType)
        {
            case AutoClassEnum.MonoBehaviour:
                content += getMonoInit();
                content += getMethodBtns();
                content += getMonoAwake();
                content += getMonoShow();
                content += getMonoHide();
                content += getRedraw();
                break;
            case AutoClassEnum.BaseItemRender:
                content += getItemInit();
                content += getMethodBtns();
                content += getMonoAwake();
                content += getUpdateDataMethod();
                break;
            case AutoClassEnum.ModuleBaseView:
                content += getModuleBaseAwake();
                content += getMethodBtns();
                content += getModuleBaseShow();
                content += getModuleBaseHide();
                content += getRedraw();
                break;
            case AutoClassEnum.UIBaseView:
                content += getModuleBaseAwake();  // 与ModuleBaseView 共用AWAKE
                content += getMethodBtns();
                content += getModuleBaseShow();  // 与ModuleBaseView 共用SHOW
                content += getModuleBaseHide();
                content += getRedraw();
                break;
        }

        return content;
    }

    private string getRedraw()
    {
        string content = string.Empty;

        // redraw calls one redrawX per DataGroup and is empty when there are none; the redrawX
        // bodies are appended after it.
        content += AutoCs.getMethod(new AutoParam(typeof(void), "redraw", "public"), null, getDataGroupRedrawContents());

        content += getDataGroupRedraws();

        return content;
    }

    //得到文件头
    private string getUsings()
    {
        string content = string.Empty;

        content += AutoCs.getUsing("System");
        content += AutoCs.getUsing("System.Collections");
        content += AutoCs.getUsing("System.Collections.Generic");
        content += AutoCs.getUsing("UnityEngine");

        return content;
    }

    private string getStateEnum(string enumName)
    {
        string content = string.Empty;
        // No UIState components means no enum and no currentState or uiState fields.
        if (states == null || states.Length <= 0)
            return content;
        content += string.Format("    public enum {0}\n", enumName);
        content += "    {\n";
        // Example: states Normal and Selected on BagView give enum BagViewState { Normal = 0,
        // Selected, }; only the first member gets an explicit value.
        for (int i = 0; i < states.Length; i++)
        {
            var state = states[i].stateName;
            if (i == 0)
                content += string.Format("        {0} = 0,\n", state);
            else
                content += string.Format("        {0},\n", state);
        }
        content += "    }\n";
        content += "\n";
        content += AutoCs.getField(new AutoParam(enumName, "currentState"));
        content += AutoCs.getField(new AutoParam(typeof(UIState), "uiState"));
        return content;
    }

    private string getModuleBaseAwake()
    {
        string content = string.Empty;
        string methodContent = string.Empty;
        // Views bind inside Awake with no isInit guard, in this order: uiState lookup, field
        // binding, DataGroup init with the view's own list, then button listeners.
        methodContent += states == null || states.Length <= 0 ? string.Empty : AutoCs.getCallField(
            new AutoParam("uiState"), new AutoParam("GetComponent<UIState>()"));

        methodContent += getCallMethodSetUIItem();
        methodContent += getDataGroupCallMethodMonoInit();
        methodContent += getCallMethodBtns();
        content += AutoCs.getMethod(new AutoParam(typeof(void), "Awake"), null
             , methodContent);


        return content;
    }

    private string getModuleBaseShow()
    {
        string content = string.Empty;
        string methodContent = string.Empty;
        // The emitted show override calls base.show() before redraw().
        methodContent += AutoCs.getCallMethod(new AutoParam("base", "show"), new List<AutoParam>());
        methodContent += AutoCs.getNextLine();
        methodContent += AutoCs.getCallMethod(new AutoParam("redraw"), null);
        content += AutoCs.getMethod(new AutoParam(typeof(void), "show", "public", "override"),
            new List<AutoParam>(), methodContent);

        return content;
    }
    private string getModuleBaseHide()
    {
        string content = string.Empty;
        string methodContent = string.Empty;
        methodContent += AutoCs.getCallMethod(new AutoParam("base", "hide"), new List<AutoParam>());
        content += AutoCs.getMethod(new AutoParam(typeof(void), "hide", "public", "override"),
            new List<AutoParam>(), methodContent);

        return content;
    }

    private string getMonoAwake()
    {
        string content = string.Empty;

        content += AutoCs.getMethod(new AutoParam(typeof(void), "Awake"), null
            , AutoCs.getCallMethod(new AutoParam("init"), null));

        return content;
    }
    private string getMonoInit()
    {
        string content = string.Empty;
        string methodContent = string.Empty;

        // The emitted guard lets init be called from both Awake and show yet bind only once.
        methodContent +=
@"        if(isInit)
            return;
        isInit = true;
";

        methodContent += AutoCs.getNextLine();
        methodContent += states == null || states.Length <= 0 ? string.Empty : AutoCs.getCallField(
            new AutoParam("uiState"), new AutoParam("GetComponent<UIState>()"));

        methodContent += getCallMethodSetUIItem();
        methodContent += getDataGroupCallMethodMonoInit();
        methodContent += getCallMethodBtns();
        // The isInit field is emitted just before init, which reads it.
        content += AutoCs.getField(new AutoParam(typeof(bool), "isInit"));
        content += AutoCs.getMethod(new AutoParam(typeof(void), "init"), null
            , methodContent);
        return content;
    }
    private string getItemInit()
    {
        string content = string.Empty;
        string methodContent = string.Empty;

        methodContent +=
@"        if(isInit)
            return;
        isInit = true;
";

        methodContent += AutoCs.getNextLine();
        methodContent += states == null || states.Length <= 0 ? string.Empty : AutoCs.getCallField(
            new AutoParam("uiState"), new AutoParam("GetComponent<UIState>()"));

        methodContent += getCallMethodSetUIItem();
        // DataGroups inside an item start with a null list; updateData later hands the Vo's list
        // to flushData.
        methodContent += getDataGroupCallMethodItemInit();
        methodContent += getCallMethodBtns();
        content += AutoCs.getField(new AutoParam(typeof(bool), "isInit"));
        content += AutoCs.getMethod(new AutoParam(typeof(void), "init"), null
            , methodContent);
        return content;
    }
    private string getMonoShow()
    {
        string content = string.Empty;
        string methodContent = string.Empty;

        // init comes before SetActive(true) because Awake has not run on an object that was never
        // active; the isInit guard stops the Awake that follows activation from binding again.
        methodContent += AutoCs.getCallMethod(new AutoParam("init"), null);
        methodContent += AutoCs.getCallMethod(new AutoParam("gameObject", "SetActive"), new List<AutoParam>() { 
            new AutoParam("true")});
        methodContent += AutoCs.getNextLine();
        methodContent += AutoCs.getCallMethod(new AutoParam("redraw"), null);
        content += AutoCs.getMethod(new AutoParam(typeof(void), "show","public"), null, methodContent);

        return content;
    }
    private string getMonoHide()
    {
        string content = string.Empty;
        string methodContent = string.Empty;
        methodContent += AutoCs.getCallMethod(new AutoParam("gameObject", "SetActive"), new List<AutoParam>() { 
            new AutoParam("false")});

        content += AutoCs.getMethod(new AutoParam(typeof(void), "hide", "public"), null, methodContent);

        return content;
    }
    private string getUpdateDataMethod()
    {
        string content = string.Empty;
        string methodContent = string.Empty;

        methodContent += AutoCs.getCallMethod(new AutoParam("base", "updateData"), new List<AutoParam>() { 
            new AutoParam("data")});
        methodContent += AutoCs.getCallMethod(new AutoParam("init"), null);
        // The as cast yields null both for null data and for data of another type; either way the
        // item is hidden and the method returns.
        methodContent += string.Format("        {0}Vo vo = data as {1}Vo;\n", className, className) +
            @"        if (vo == null)
        {
            gameObject.SetActive(false);
            return;
        }
";
        methodContent += AutoCs.getCallMethod(new AutoParam("gameObject", "SetActive"), new List<AutoParam>() { 
            new AutoParam("true")});
        methodContent += AutoCs.getNextLine();
        // Sets each UISprite's spriteName, each UILabel's text and each GameObject's active state
        // from the Vo member of the same name.
        foreach (var field in fields)
        {
            var name = string.Format("vo.{0}", field.name);
            if (field.type == typeof(UISprite))
                methodContent += AutoCs.getCallField(new AutoParam(string.Empty, "spriteName", string.Empty, string.Empty, field.name), new AutoParam(string.Format("{0}", name)));
            if (field.type == typeof(UILabel))
                methodContent += AutoCs.getCallField(new AutoParam(string.Empty, "text", string.Empty, string.Empty, field.name), new AutoParam(string.Format("{0}", name)));
            if (field.type == typeof(GameObject))
                methodContent += AutoCs.getCallMethod(new AutoParam(field.name, "SetActive"), new List<AutoParam>() { 
            new AutoParam(name)});

        }
        methodContent += getDataGroupItemContents();

        content += AutoCs.getMethod(new AutoParam(typeof(void), "updateData", "public", "override"),
            new List<AutoParam>() { new AutoParam(typeof(object), "data") }, methodContent);

        return content;
    }

    private string getCallMethodSetUIItem()
    {
        string content = string.Empty;
        // Sorts the shared fields list in place by parent path, descending, so root-level fields
        // with an empty path come last; List.Sort is unstable, so order within one path may
        // change.
        fields.Sort(delegate(AutoParam a, AutoParam b)
        {
            if (!a.parentName.Equals(b.parentName))
                return b.parentName.CompareTo(a.parentName);
            return 0;
        });
        // Groups field names by parent path, giving one binding call per group.
        Dictionary<string, List<AutoParam>> parentDic = new Dictionary<string, List<AutoParam>>();
        foreach (var field in fields)
        {
            if (!parentDic.ContainsKey(field.parentName))
                parentDic.Add(field.parentName, new List<AutoParam>());
            parentDic[field.parentName].Add(field);
        }
        AutoParam autoParam = new AutoParam("Utils", "setUiItemWithSameName");
        List<AutoParam> aParams = new List<AutoParam>();
        foreach (var pair in parentDic)
        {
            var parentName = pair.Key;
            var pList = pair.Value;
            string objectName = string.Empty;
            for (int i = 0; i < pList.Count; i++)
            {
                var field = pList[i];
                objectName += string.Format("\"{0}\"", field.name);
                if (i != pList.Count - 1)
                    objectName += ", ";
            }
            // aParams is reused for every group, so it is cleared before each call is built.
            aParams.Clear();
            aParams.Add(new AutoParam("this"));
            aParams.Add(new AutoParam("new string[] { " + objectName + " }"));
            // Example: fields a and b under Panel/Content emit Utils.setUiItemWithSameName(this,
            // new string[] { "a", "b" }, "Panel/Content"); a root-level group omits the path
            // argument.
            if (!string.IsNullOrEmpty(parentName))
            {
                aParams.Add(new AutoParam(string.Format("\"{0}\"", parentName)));
            }
            content += AutoCs.getCallMethod(autoParam, aParams);
        }

        return content;
    }
    private string getCallMethodBtns()
    {
        string content = string.Empty;
        int i = 0;
        foreach (var field in fields)
        {
            // Any field whose name contains "btn" anywhere, case-sensitive, gets a click listener;
            // the counter puts a blank line before the first one only.
            if (field.name.Contains("btn"))
            {
                if (i == 0)
                {
                    content += AutoCs.getNextLine();
                }
                // Emits UIEventListener.Get(btnOk).onClick = onClickOk; the handler name comes
                // from getBtnMethodName, as does the stub from getMethodBtns, so the two match.
                content += AutoCs.getCallField(new AutoParam(string.Empty, "onClick", string.Empty, string.Empty, string.Format("UIEventListener.Get({0})", field.name)),
                    new AutoParam(getBtnMethodName(field.name)));
                i++;
            }
        }


        return content;
    }
    private string getMethodBtns()
    {
        string content = string.Empty;
        foreach (var field in fields)
        {
            var itemname = field.name;
            if (itemname.Contains("btn"))
            {
                content += getMethodBtn(itemname);
            }
        }
        return content;
    }

    private string getMethodBtn(string fieldName)
    {
        var atuoParam = new AutoParam(typeof(void), getBtnMethodName(fieldName));
        var aparams = new List<AutoParam>() { new AutoParam(typeof(GameObject), "go") };
        // Emits an empty handler that takes GameObject go.
        return AutoCs.getMethod(atuoParam, aparams, "\n");
    }
    private string getBtnMethodName(string fieldName)
    {
        // Drops the first three characters, so "btnClose" becomes "onClickClose".
        fieldName = fieldName.Substring(3);
        return string.Format("onClick{0}", fieldName);
    }

    //DataGroup相关的方法
    private string getDataGroupListFields()
    {
        string content = string.Empty;
        foreach (var pair in name2DataGroupChildName)
        {
            // Example: a DataGroup rewardGrid whose first child is item gives public List<ItemVo>
            // rewardList.
            content += AutoCs.getField(new AutoParam(string.Format("List<{0}>", getItemVo(pair.Value)), getDataGroupListName(pair.Key), "public"));
        }
        return content;
    }
    private string getItemVo(string childName)
    {
        return string.Format("{0}Vo", childName);
    }
    private string getDataGroupListName(string name)
    {
        // Only the text "Grid" is replaced, so rewardGrid becomes rewardList.
        return name.Replace("Grid", "List");
    }
    private string getDataGroupCallMethodMonoInit()
    {
        string content = string.Empty;
        foreach (var pair in name2DataGroupChildName)
        {
            // Emits rewardGrid.init(rewardList, typeof(Item)).
            content += AutoCs.getCallMethod(new AutoParam(pair.Key, "init"), new List<AutoParam>(){
                new AutoParam(this.getDataGroupListName(pair.Key)), new AutoParam(string.Format("typeof({0})", pair.Value))});
        }
        return content;
    }
    private string getDataGroupCallMethodItemInit()
    {
        string content = string.Empty;
        foreach (var pair in name2DataGroupChildName)
        {
            content += AutoCs.getCallMethod(new AutoParam(pair.Key, "init"), new List<AutoParam>(){
                new AutoParam("null"), new AutoParam(string.Format("typeof({0})", pair.Value))});
        }
        return content;
    }
    private string getDataGroupRedrawContents()
    {
        string content = string.Empty;
        foreach (var pair in name2DataGroupChildName)
        {
            content += AutoCs.getCallMethod(new AutoParam(string.Empty, getDataGroupRedrawName(pair.Key)), null);
        }
        return content;
    }
    private string getDataGroupRedrawName(string name)
    {
        // rewardGrid gives redrawRewardGrid.
        return string.Format("redraw{0}", AutoUtils.getUpperName(name));
    }
    private string getDataGroupRedraws()
    {
        string content = string.Empty;
        foreach (var pair in name2DataGroupChildName)
        {
            content += getDataGroupRedraw(pair.Key, pair.Value);
        }
        return content;
    }

    private string getDataGroupItemVoContents()
    {
        string content = string.Empty;
        foreach (var pair in name2DataGroupChildName)
        {
            // Used in the Vo constructor, where each DataGroup adds a blank line and then
            // rewardList.Clear().
            content += AutoCs.getNextLine();
            content += getDataGroupListContent(pair.Key, pair.Value);
        }
        return content;
    }
    private string getDataGroupItemContents()
    {
        string content = string.Empty;
        foreach (var pair in name2DataGroupChildName)
        {
            // Emits rewardGrid.flushData(vo.rewardList), passing the item's Vo list to its nested
            // group.
            content += AutoCs.getCallMethod(new AutoParam(pair.Key, "flushData"), new List<AutoParam>() { 
                new AutoParam(string.Format("vo.{0}", getDataGroupListName(pair.Key)))});
        }
        return content;
    }
    private string getDataGroupRedraw(string name, string childName)
    {
        string content = string.Empty;
        content += AutoCs.getMethod(new AutoParam(typeof(void), getDataGroupRedrawName(name))
            , null, getDataGroupContent(name, childName));
        return content;
    }
    private string getDataGroupContent(string name, string childName)
    {
        string content = string.Empty;
        // Each redrawX clears the list and then calls flushData() with no arguments, with a blank
        // line between them.
        content += getDataGroupListContent(name, childName);
        content += AutoCs.getNextLine();
        content += AutoCs.getCallMethod(new AutoParam(name, "flushData"), null);
        return content;
    }
    private string getDataGroupListContent(string name, string childName)
    {
        string content = string.Empty;
        string listName = getDataGroupListName(name);
        content += AutoCs.getCallMethod(new AutoParam(listName, "Clear"), null);
        return content;
    }
}
