<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="progressive.aspx.cs" Inherits="Partner.progressive" %>
