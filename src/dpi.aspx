<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="dpi.aspx.cs" Inherits="Partner.DpiOrderEventPage" %>
