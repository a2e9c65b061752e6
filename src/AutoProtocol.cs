/*
 * Generates one request class per property of protocol.Request using reflection: autoAllRqstClass
 * derives a base name from each property's type, and autoClass writes that class to a Protocol
 * folder under the scripts path. init must run first for each name, because it resets the shared
 * className, requestName, autoParams and containList that getClass and its helpers read. Each
 * generated class derives from BaseRqst and has one constructor whose parameters mirror the
 * properties of the matching protocol.<name>Request type.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AutoProtocol : MonoBehaviour {

    private string rqstName;
    private string className;
    private string requestName;
    private List<AutoParam> autoParams;

    private bool containList;

    // Use this for initialization
    private void Awake()
    {
        autoAllRqstClass();
    }
    public void autoAllRqstClass()
    {
        Type type = typeof(protocol.Request);
        foreach (var proInfo in type.GetProperties())
        {
            Type jType = proInfo.PropertyType;
            rqstName = jType.Name.Replace("protocol.", string.Empty);
            // Cuts the last seven characters, so a property of type LoginRequest gives Login,
            // which then drives both the MSG member and the class names.
            rqstName = rqstName.Substring(0, rqstName.Length - 7);
            autoClass();
        }
        Debug.LogError("auto protocol success!");
    }
    public void autoClass()
    {
        if (string.IsNullOrEmpty(rqstName))
            return;
        init();
        // writeFile creates this folder when it is missing, since the path lies under
        // AutoCs.scriptPath.
        AutoUtils.writeFile(string.Format("{0}Protocol/", AutoCs.scriptPath), className, getClass());
        Debug.Log(string.Format("auto protocol {0} success!", rqstName));
    }

    private string getClass()
    {
        string content = string.Empty;
        content += AutoCs.getUsing("System");
        content += AutoCs.getUsing("protocol");
        // The System.Collections.Generic using is added only when at least one parameter is a
        // List.
        content += containList ? AutoCs.getUsing("System.Collections.Generic") : string.Empty;
        content += AutoCs.getNextLine();
        content += AutoCs.getClass(className, "BaseRqst", string.Empty, string.Empty, getMethod());

        return content;
    }

    private string getMethod()
    {
        string content = string.Empty;
        // Example: rqstName Login gives a public LoginRqst constructor carrying base(MSG.Login),
        // with one parameter per property.
        content += AutoCs.getMethod(new AutoParam(string.Empty, className, "public", string.Empty, string.Format("base(MSG.{0})", rqstName)), autoParams
            , getMethodContent());
        content += AutoCs.getNextLine();
        return content;
    }
    private string getMethodContent()
    {
        string content = string.Empty;
        // With no properties the constructor body is empty. Otherwise it emits request = new
        // Request();, then LoginRequest loginRequest = new LoginRequest();, one line per property,
        // and finally request.loginRequest = loginRequest.
        if (autoParams.Count > 0)
        {
            string request = AutoUtils.getLowerName(requestName);
            content += AutoCs.getCallField(new AutoParam("request"), new AutoParam("new Request()"));
            content += AutoCs.getCallField(new AutoParam(string.Format("{0} {1}", requestName, request)), new AutoParam(string.Format("new {0}()", requestName)));
            foreach (var param in autoParams)
            {
                if (param.typeName.Contains("List"))
                {
                    // List properties are filled through AddRange, for example
                    // loginRequest.ids.AddRange(ids); every other property is assigned.
                    content += AutoCs.getCallMethod(new AutoParam(request, string.Format("{0}.AddRange", param.name)), new List<AutoParam>() { 
                        new AutoParam(param.name)});
                }
                else
                    content += AutoCs.getCallField(new AutoParam(string.Format("{0}.{1}", request, param.name)), new AutoParam(param.name));
            }
            content += AutoCs.getCallField(new AutoParam(string.Format("request.{0}", request)), new AutoParam(request));
        }
        return content;
    }
    private void init()
    {
        containList = false;
        className = string.Format("{0}Rqst", rqstName);
        requestName = string.Format("{0}Request", rqstName);
        Type reType = Type.GetType(string.Format("protocol.{0}", requestName));
        autoParams = new List<AutoParam>();
        // When the type cannot be resolved, an error is logged and autoParams stays empty;
        // autoClass still writes a class whose constructor has no parameters and an empty body.
        if (reType == null)
        {
            Debug.LogError(string.Format("error {0} ", requestName));
            return;
        }
        foreach (var proInfo in reType.GetProperties())
        {
            string proName = proInfo.Name;
            Type jType = proInfo.PropertyType;
            string proType = jType.Name;
            // Any IList but an array counts as a list; its first generic argument sets the element
            // type, so another non-generic IList would throw at types[0].
            if(typeof(IList).IsAssignableFrom(jType) && !jType.IsArray)
            {
                Type[] types = jType.GetGenericArguments();
                proType = string.Format("List<{0}>", AutoUtils.getTypeName(types[0]));
                containList = true;
                autoParams.Add(new AutoParam(proType, proName));
            }
            else
                autoParams.Add(new AutoParam(jType, proName));
        }
    }
}
