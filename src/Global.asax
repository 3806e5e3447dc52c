<%@ Application Codebehind="Global.asax.cs" Inherits="Partner.Global" Language="C#" %>
