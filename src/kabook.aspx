<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="kabook.aspx.cs" Inherits="Partner.kabook" %>
